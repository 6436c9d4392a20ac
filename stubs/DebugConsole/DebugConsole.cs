// Stand-in for the in-game debug console and DebugLogger components: nothing is drawn; a line typed in is handed to OnInput.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugConsole : MonoBehaviour
{
    public Action<string> OnInput;
    // Preset command lines offered by the console.
    public List<string> TextList = new List<string>();

    // Stub-only: a line typed into the console.
    public void Submit(string line) { OnInput?.Invoke(line); }
}

public class DebugLogger : MonoBehaviour { }
