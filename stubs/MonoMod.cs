// Stand-in for MonoMod's hooks on the game's methods.
using System;
using D = FistVR.Damage.DamageClass;
using S = FistVR.Sosig;

namespace On.FistVR;

public static class Sosig
{
    public delegate void orig_SosigDies(S self, D dmgClass, S.SosigDeathType deathType);

    public static event Action<orig_SosigDies, S, D, S.SosigDeathType> SosigDies;

    /// <summary>
    /// Each handler here receives the real orig, whereas MonoMod chains handlers.
    /// </summary>
    internal static void Run(S self, D dmgClass, S.SosigDeathType deathType, orig_SosigDies orig)
    {
        (SosigDies ?? ((o, s, d, t) => o(s, d, t)))(orig, self, dmgClass, deathType);
    }
}
