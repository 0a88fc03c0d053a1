// Stand-in for BypassAudioManager (native sound player): keeps the registered files and logs what is played, with its volume.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class BypassAudioManager : MonoBehaviour
{
    private readonly List<string> SoundFiles = new List<string>();

    public int RegisterSoundFile(string path)
    {
        SoundFiles.Add(path);
        return SoundFiles.Count - 1;
    }

    public void PlaySound(int soundId, float leftVolume, float rightVolume, int priority, int loop, float rate)
    {
        Debug.Log(string.Format(CultureInfo.InvariantCulture, "Sound {0} volume {1} {2}", SoundFiles[soundId], leftVolume, rightVolume));
    }
}
