// Stand-in for BypassAudioManager (native sound player): keeps the registered files, records what is played and logs it.
using System.Collections.Generic;
using UnityEngine;

public class BypassAudioManager : MonoBehaviour
{
    private readonly List<string> SoundFiles = new List<string>();
    public readonly List<string> Played = new List<string>();

    public int RegisterSoundFile(string path)
    {
        SoundFiles.Add(path);
        return SoundFiles.Count - 1;
    }

    public void PlaySound(int soundId, float leftVolume, float rightVolume, int priority, int loop, float rate)
    {
        Played.Add(SoundFiles[soundId]);
        Debug.Log("Sound " + SoundFiles[soundId]);
    }
}
