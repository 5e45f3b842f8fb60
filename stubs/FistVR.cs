// Stand-in for the game, as the plugin and its start use it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FistVR;

public class Damage
{
    public enum DamageClass { }
}

public class Sosig : MonoBehaviour
{
    public enum SosigBodyState { Dead = 1 }
    public enum SosigDeathType { }

    public SosigBodyState BodyState;

    public void SosigDies(Damage.DamageClass dmgClass, SosigDeathType deathType)
    {
        On.FistVR.Sosig.Run(this, dmgClass, deathType, (self, c, t) => self.BodyState = SosigBodyState.Dead);
    }
}

public static class GM
{
    public static class CurrentPlayerBody
    {
        public static Vector3 headPositionFiltered;
    }
}

public class AudioEvent
{
    public Vector2 VolumeRange, ClipLengthRange, PitchRange;
    public List<AudioClip> Clips;
}

public static class SM
{
    private static readonly Random s_random = new Random();

    // Prints what it would play.
    public static void PlayGenericSound(AudioEvent audioEvent, Vector3 position)
    {
        List<AudioClip> clips = audioEvent.Clips;
        if (clips.Count > 0)
        {
            Console.WriteLine("Playing {0} at ({1:0.###}, {2:0.###}, {3:0.###}), volume {4}", clips[s_random.Next(clips.Count)].name, position.x, position.y, position.z, audioEvent.VolumeRange.x);
        }
    }
}
