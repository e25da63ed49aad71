/*
 * Each game tick checks the X key and, unless a sequence is already running, runs a timed sequence
 * on the player's character. It spawns a hidden prop at the character's position, starts particle
 * effects through native calls by hash, plays a looping animation and three MP3 clips in turn, and
 * pushes the character. It then counts down from 5 in subtitles and sets off an explosion at the
 * prop before deleting it. The three sound methods share the static reader and channel fields, and
 * each call replaces them.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NAudio.Wave;

namespace CocoExplosivo
{
    public class CocoExplosivo : Script
    {
        public static Mp3FileReader mp3Reader;
        public static WaveChannel32 waveChannel;
        /// <summary>
        /// Each device is replaced by a new instance in its sound method before Init and Play, so
        /// these initial instances are not played.
        /// </summary>
        public static DirectSoundOut SomCoco = new DirectSoundOut();
        public static DirectSoundOut SomPeido = new DirectSoundOut();
        public static DirectSoundOut SomAkbar = new DirectSoundOut();

        /// <summary>
        /// Set for the whole sequence and checked before the key, so holding X cannot start a
        /// second run until the sequence clears it.
        /// </summary>
        private bool Cagando = false;

        public CocoExplosivo()
        {
            Tick += Cagou;
        }

        void Cagou(object sender, EventArgs e)
        {
            Ped sujeito = Game.Player.Character;

            if (!this.Cagando)
            {
                if (Game.IsKeyPressed(Keys.X))
                {
                    this.Cagando = true;

                    Model coco = new Model("prop_beachball_02");
                    // The model is requested only when it is not already loaded, with 1000 passed
                    // as the wait.
                    if (!coco.IsLoaded)
                        coco.Request(1000);

                    Function.Call((Hash)0xB80D8756B4668AB6, new InputArgument[] { "scr_amb_chop" });
                    Function.Call((Hash)0x6C38AF3693A69A91, new InputArgument[] { "scr_amb_chop" });

                    // The handle is kept so the same effect can be passed to a native call after
                    // the explosion; the effect is placed 0.4 below the character's position.
                    var ptfxHandle = Function.Call<int>((Hash)0xE184F4F0DC5910E7, new InputArgument[]
                    {
                        "ent_anim_dog_poo",
                        sujeito.Position.X,
                        sujeito.Position.Y,
                        sujeito.Position.Z - 0.4f,
                        0.0,
                        0.0,
                        0.0,
                        1.0f,
                        0,
                        0,
                        0,
                        0
                    });

                    var prop = World.CreateProp(coco, sujeito.Position, false, false);

                    Function.Call((Hash)0x1A9205C1B9EE827F, new InputArgument[]
                    {
                        prop.Handle,
                        0,
                        0
                    });

                    // Hidden because it only marks the spot where the explosion happens.
                    prop.IsVisible = false;
                    sujeito.Task.PlayAnimation("missfbi3ig_0", "shit_loop_trev", 8.0f, -1, AnimationFlags.Loop);

                    CocoSom();

                    // Pauses this script for 3000 ms while the animation and first clip play. The
                    // animation loops with duration -1, so it lasts until the clear call below.
                    Script.Wait(3000);

                    sujeito.Task.ClearAllImmediately();

                    Function.Call((Hash)0xB80D8756B4668AB6, new InputArgument[] {
                        "scr_mp_creator"
                    });
                    Function.Call((Hash)0x6C38AF3693A69A91, new InputArgument[] {
                        "scr_mp_creator"
                    });

                    // Attached to the character's handle, offset 0.5 downward.
                    Function.Call((Hash)0x0D53A3B8DA0809D2, new InputArgument[] {
                        "scr_mp_plane_landing_tyre_smoke",
                        sujeito.Handle,
                        0.0,
                        0.0,
                        -0.5,
                        90.0,
                        90.0,
                        90.0,
                        2.0,
                        0,
                        0,
                        0
                    });
                    PeidoSom();

                    // Applied in the character's own frame: 15 along its Y axis and 20 along its Z
                    // axis.
                    sujeito.ApplyForceRelative(new Vector3(0, 15, 20));
                    // Five subtitles, each shown for 1000 ms; the third clip starts on "1", one
                    // second before the explosion.
                    UI.ShowSubtitle("~w~VAI EXPLODIR EM: ~g~5", 1000);
                    Script.Wait(1000);
                    UI.ShowSubtitle("~w~VAI EXPLODIR EM: ~y~4", 1000);
                    Script.Wait(1000);
                    UI.ShowSubtitle("~w~VAI EXPLODIR EM: ~b~3", 1000);
                    Script.Wait(1000);
                    UI.ShowSubtitle("~w~VAI EXPLODIR EM: ~g~2", 1000);
                    Script.Wait(1000);
                    UI.ShowSubtitle("~w~VAI EXPLODIR EM: ~r~1", 1000);
                    AkbarSom();

                    Script.Wait(1000);

                    World.AddExplosion(prop.Position, ExplosionType.Plane, 50.0f, 5.0f);
                    Function.Call((Hash)0xC401503DFE8D53CF, new InputArgument[] {
                        ptfxHandle,
                        1
                    });

                    prop.Delete();

                    // Cleared about 8000 ms after the key press (3000, plus four countdown waits
                    // of 1000, plus the final 1000).
                    this.Cagando = false;

                }
            }
        }

        /// <summary>
        /// The relative path resolves against the process's working directory. With PadWithZeroes
        /// false the channel stops at the end of the file instead of returning silence.
        /// </summary>
        private void CocoSom()
        {
            mp3Reader = new Mp3FileReader("scripts\\Audios\\0001.mp3");
            waveChannel = new WaveChannel32(mp3Reader);
            waveChannel.Volume = 1f;
            waveChannel.PadWithZeroes = false;
            SomCoco = new DirectSoundOut();
            SomCoco.Init(waveChannel);
            SomCoco.Play();
        }

        /// <summary>
        /// Same steps as CocoSom, with the second clip and SomPeido.
        /// </summary>
        private void PeidoSom()
        {
            mp3Reader = new Mp3FileReader("scripts\\Audios\\0002.mp3");
            waveChannel = new WaveChannel32(mp3Reader);
            waveChannel.Volume = 1f;
            waveChannel.PadWithZeroes = false;
            SomPeido = new DirectSoundOut();
            SomPeido.Init(waveChannel);
            SomPeido.Play();
        }

        /// <summary>
        /// Same steps as CocoSom, with the third clip and SomAkbar.
        /// </summary>
        private void AkbarSom()
        {
            mp3Reader = new Mp3FileReader("scripts\\Audios\\0003.mp3");
            waveChannel = new WaveChannel32(mp3Reader);
            waveChannel.Volume = 1f;
            waveChannel.PadWithZeroes = false;
            SomAkbar = new DirectSoundOut();
            SomAkbar.Init(waveChannel);
            SomAkbar.Play();
        }
    }
}

public class Helper
{
    /// <summary>
    /// Makes three native calls in order, passing "STRING", then the text, then four integers. Any
    /// exception is caught and dropped, so a failure shows nothing and does not reach the caller.
    /// </summary>
    public static void DisplayHelpTextThisFrame(string text)
    {
        try
        {
            Function.Call((Hash)0x8509B634FBE7DA11, new InputArgument[] { "STRING" });
            Function.Call((Hash)0x6C188BE134E074AA, new InputArgument[] { text });
            Function.Call((Hash)0x238FFE5C7B0498A6, new InputArgument[] { 0, 0, 1, -1 });
        }
        catch (Exception) { }
    }
}
