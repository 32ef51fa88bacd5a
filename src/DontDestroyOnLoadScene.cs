/*
 * Keeps its object alive across scene loads once Start runs.
 */
using UnityEngine;

public class DontDestroyOnLoadScene : MonoBehaviour{
    void Start()
    {
        DontDestroyOnLoad(this);
    }

}
