/*
 * Counts frames over half-second periods of unscaled time and shows the rate, as "N FPS", in the
 * required GUIText.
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
        fpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
        frametext = GetComponent<GUIText>();
    }

    void Update ()
    {
        fpsAccumulator++;
        if (Time.realtimeSinceStartup > fpsNextPeriod)
        {
            currentFps = (int) (fpsAccumulator/fpsMeasurePeriod);
            fpsAccumulator = 0;
            fpsNextPeriod += fpsMeasurePeriod;
            frametext.text = string.Format(display, currentFps);
        }
    }
}
