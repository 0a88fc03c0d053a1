/*
 * Serializable pairing of a sound key with an Android file path.
 */
using UnityEngine;
using System;
using MatchThree;

[Serializable]
public class AudioItem
{
    public SoundEnum Key;
    public string AndroidFilePath;
}
