/*
 * Stores pause-menu settings as public fields, which Unity serializes, so values set in the
 * Inspector replace these initial defaults.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour
{

public GUISkin myskin;

public string levelToLoad;

public bool paused = false;

public GameObject pausemenu;

public GameObject scoremenu;

// Use this for initialization

void Start ()
{

}

// Update is called once per frame

void Update ()
{

}

}
