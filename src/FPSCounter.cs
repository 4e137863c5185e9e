/*
 * Holds the state for counting frames over half-second periods and a format string for a required
 * GUIText; Start and Update have empty bodies.
 */
using UnityEngine;

/// <summary>
/// FPS counter.
/// </summary>
[RequireComponent (typeof(GUIText))]
public class FPSCounter : MonoBehaviour
{
    private int fpsAccumulator = 0;
    private float fpsNextPeriod = 0;
    private int currentFps;
    private GUIText frametext;
    private float fpsMeasurePeriod = 0.5f;
    private string display = "             {0} FPS";

    void Start()
    {
    }

    void Update ()
    {
    }
}
