/*
 * Sets the renderer's shared material to a fixed render queue every frame, in the editor as well,
 * or only once in play mode when runOnlyOnce is set. Start calls Update so the queue applies
 * before the first frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ControlParticle : MonoBehaviour
{
    public bool runOnlyOnce;
    public int renderQueue = 3000;

    void Start()
    {
        Update();
    }

    void Update()
    {
        // Changes sharedMaterial, so every renderer using that material gets the new queue.
        if (renderer != null && renderer.sharedMaterial != null)
            renderer.sharedMaterial.renderQueue = renderQueue;

        if (runOnlyOnce && Application.isPlaying)
            enabled = false;
    }
}
