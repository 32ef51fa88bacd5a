// Stand-in for the Countly analytics service: each call logs one line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CountlyManager
{
    public static void SendLogMessage(string type, string message, string value) => Debug.Log("Countly log: " + type + " " + message + " " + value);

    public static void SendRevenue(double amount) => Debug.Log("Countly revenue: " + amount);

    public static void Emit(string key, int count, double sum, Dictionary<string, string> segmentation) => Debug.Log("Countly event: " + key + " x" + count + " " + sum + " " + string.Join(",", segmentation.Select(p => p.Key + "=" + p.Value)));
}
