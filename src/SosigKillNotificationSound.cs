/*
 * Plays a sound near the player's head whenever a sosig dies, using clips loaded from a Sideloader
 * subfolder of the BepInEx root. The static constructor works out the folder paths and hooks
 * Sosig.SosigDies. Awake then reads the volume setting, builds one shared AudioEvent and starts
 * one load coroutine per file. Each coroutine appends its clip to that event, so the hook plays
 * whichever clips have finished loading.
 */
using System.Collections;
using System.IO;
using System.Collections.Generic;
using FistVR;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;

namespace Sellelia
{
    [BepInPlugin("h3vr.sellelia.SosigKillNotificationSound", "SosigKillNotificationSound Script", "1.0.0")]
    public class SosigKillNotificationSound : BaseUnityPlugin
    {
        private static readonly string s_sideloaderPath;
        private static readonly string s_soundPath;

        public static ConfigEntry<float> DeathSoundVolume;
        
        /// <summary>
        /// Shared by Awake, every LoadAudio coroutine and the static hook; its volume is fixed from
        /// the config value read once in Awake.
        /// </summary>
        private static AudioEvent _sosigDeathAudioEvent;
        /// <summary>
        /// Holds the progress last reported by whichever load coroutine polled most recently, not a
        /// combined figure.
        /// </summary>
        private static float _audioClipLoadProgress;

        static SosigKillNotificationSound()
        {
            s_sideloaderPath = Path.Combine(Paths.BepInExRootPath, "Sideloader");
            s_soundPath = Path.Combine(s_sideloaderPath, "SosigKillNotificationSound");
            _audioClipLoadProgress = 0;
            
            // Runs once, before the plugin instance exists, so the hook is attached before any
            // clips are loaded.
            On.FistVR.Sosig.SosigDies += Sosig_SosigDies;
        }
        
        public void Awake()
        {
            DeathSoundVolume = Config.Bind("Sosig Kill Notification Sound", "Death Sound Volume", 0.4f);

            _sosigDeathAudioEvent = new AudioEvent()
            {
                VolumeRange = new Vector2(DeathSoundVolume.Value, DeathSoundVolume.Value), 
                ClipLengthRange = Vector2.one, 
                PitchRange = Vector2.one, 
                Clips = new List<AudioClip>()
            };

            if (!Directory.Exists(s_sideloaderPath)) //Check if folder exists
            {
                Logger.LogError("Sideloader folder not found! Can't load sounds!");
                Destroy(this);
                return;
            }
            
            if (!Directory.Exists(s_soundPath)) //Check if folder exists
            {
                Logger.LogError("Sideloader/SosigKillNotificationSound folder not found! Can't load sounds!");
                Destroy(this);
                return;
            }
        
            // Every file in the folder is treated as audio, whatever its extension; loads run side
            // by side, so clips join the list in the order they finish, not in directory order.
            var filesFound = new DirectoryInfo(s_soundPath).GetFiles();

            //check sound directory for audio clips
            if (filesFound.Length > 0)
            {
                foreach (FileInfo foundFile in filesFound)
                {
                    //load each audio clip and add it to the list
                    StartCoroutine(LoadAudio(foundFile));
                }
            }
            else
            {
                Logger.LogWarning("No Audio files found!");
            }
        }
        
        //load audio file
        private IEnumerator LoadAudio(FileInfo foundFile)
        {
            //create path for file
            string path = "file:///" + foundFile.FullName;
            
            WWW request = new WWW(path);
            // Yields one frame per poll until the request reports full progress.
            while (request.progress < 1)
            {
                _audioClipLoadProgress = request.progress;
                yield return null;
            }
            
            //convert file to audio clip
            AudioClip newAudioClip = request.GetAudioClip();
            request.Dispose();
            
            //rename clip to file name
            newAudioClip.name = foundFile.Name;
            _sosigDeathAudioEvent.Clips.Add(newAudioClip);
            Logger.LogDebug($"Added {foundFile.Name} to death notification sound clips");
        }

        private static void Sosig_SosigDies(On.FistVR.Sosig.orig_SosigDies orig, Sosig self, Damage.DamageClass dmgClass, Sosig.SosigDeathType deathType)
        {
            // The original method has not run yet here, so this tests the state before this death;
            // a sosig already Dead gets no further sound.
            if (self.BodyState != Sosig.SosigBodyState.Dead)
            {
                // The sound is placed 0.1 units from the head toward the sosig, which gives its
                // direction but not its distance: head (0,1.5,0) and sosig (10,1.5,0) give
                // (0.1,1.5,0).
                Vector3 headPosition = GM.CurrentPlayerBody.headPositionFiltered;
                
                if (_audioClipLoadProgress <= 1)
                {
                    //play sound
                    SM.PlayGenericSound(_sosigDeathAudioEvent, 
                        headPosition + (self.transform.position - headPosition).normalized * 0.1f);
                }
            }
    
            // Called last and unconditionally, so the game's own death handling runs whether or
            // not a sound played.
            orig(self, dmgClass, deathType);
        }
    }
}
