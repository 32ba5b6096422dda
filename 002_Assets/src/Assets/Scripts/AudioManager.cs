/*
 * Plays sounds by name. Awake adds one AudioSource per Sound entry to this object and copies that
 * entry's clip, volume and pitch into it. Play then looks up a Sound and starts its source, so it
 * relies on Awake having run first.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    // Gives each sound its own source
    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            // The values are copied once, so changing a Sound's volume or pitch afterwards does
            // not reach its source.
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
        }
    }

    // Audio manager
    public void Play(String name)
    {
        // Array.Find returns the first match, so when names repeat only the earliest entry ever
        // plays.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound " + name + " not found");
            return;
        }
        s.source.Play();
    }
}
