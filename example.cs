#:project src/SosigKillNotificationSound.csproj
#:property NoWarn=NU1702
// The host's part: start the plugin, then kill a sosig at each "x,y,z", and again on its body.
using FistVR;
using UnityEngine;

new Sellelia.SosigKillNotificationSound().Awake();
foreach (string arg in args)
{
    float[] p = Array.ConvertAll(arg.Split(','), float.Parse);
    var sosig = new Sosig();
    sosig.transform.position = new Vector3(p[0], p[1], p[2]);
    sosig.SosigDies(0, 0);
    sosig.SosigDies(0, 0);
}
