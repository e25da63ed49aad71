// Stand-in for ScriptHookVDotNet (v2 API) and the game: what would act in the game prints
// one line, its name and the values it was given.
using System;
using System.Threading;
using System.Windows.Forms;
using GTA.Math;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}

namespace GTA.Native
{
    public enum Hash : ulong
    {
    }

    public class InputArgument
    {
        private object value;

        public static implicit operator InputArgument(string value) { return new InputArgument { value = value }; }
        public static implicit operator InputArgument(int value) { return new InputArgument { value = value }; }
        public static implicit operator InputArgument(float value) { return new InputArgument { value = value }; }
        public static implicit operator InputArgument(double value) { return new InputArgument { value = value }; }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public static class Function
    {
        public static void Call(Hash hash, InputArgument[] arguments)
        {
            UI.Print("Function.Call 0x" + hash.ToString("X"), string.Join<InputArgument>(" ", arguments));
        }

        /// <summary>
        /// Whatever the native and whatever T, this stub returns the next value of the entity
        /// handle counter, while the game returns the native's own result.
        /// </summary>
        public static T Call<T>(Hash hash, InputArgument[] arguments)
        {
            var handle = ++Entity.Handles;
            UI.Print("Function.Call<int> 0x" + hash.ToString("X"), string.Join<InputArgument>(" ", arguments), "=", handle);
            return (T)(object)handle;
        }
    }
}

namespace GTA
{
    public enum ExplosionType { Plane }

    public enum AnimationFlags { Loop }

    public class Script
    {
        public event EventHandler Tick;

        /// <summary>
        /// This stub blocks the thread with Thread.Sleep, whereas ScriptHookVDotNet's Wait hands
        /// control back to the game, which keeps running frames until the time is up.
        /// </summary>
        public static void Wait(int ms)
        {
            Thread.Sleep(ms);
        }

        // The host runs one frame of the script.
        public void RunFrame()
        {
            Tick(this, EventArgs.Empty);
        }
    }

    public static class Game
    {
        // The key that the host holds down; Keys.None holds none.
        public static Keys HeldKey;
        public static Player Player = new Player();

        public static bool IsKeyPressed(Keys key)
        {
            return key == HeldKey;
        }
    }

    public class Player
    {
        public Ped Character = new Ped();
    }

    public static class UI
    {
        public static void ShowSubtitle(string message, int duration)
        {
            Print("UI.ShowSubtitle", message, duration);
        }

        internal static void Print(params object[] values)
        {
            Console.WriteLine(string.Join(" ", values));
        }
    }

    public class Model
    {
        internal string name;

        public Model(string name)
        {
            this.name = name;
        }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// The stub marks the model loaded at once and ignores the timeout, while the game streams
        /// it in and may still report it unloaded.
        /// </summary>
        public void Request(int timeout)
        {
            UI.Print("Request", name, timeout);
            IsLoaded = true;
        }
    }

    public static class World
    {
        public static Entity CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
        {
            var prop = new Entity { Position = position };
            UI.Print("World.CreateProp", model.name, position, dynamic, placeOnGround, "=", prop.Handle);
            return prop;
        }

        public static void AddExplosion(Vector3 position, ExplosionType type, float radius, float cameraShake)
        {
            UI.Print("World.AddExplosion", position, type, radius, cameraShake);
        }
    }

    public class Entity
    {
        internal static int Handles;
        public int Handle = ++Handles;
        public Vector3 Position;

        public bool IsVisible
        {
            set { UI.Print("IsVisible", Handle, value); }
        }

        public void Delete()
        {
            UI.Print("Delete", Handle);
        }

        public void ApplyForceRelative(Vector3 direction)
        {
            UI.Print("ApplyForceRelative", Handle, direction);
        }
    }

    public class Ped : Entity
    {
        public Tasks Task = new Tasks();
    }

    public class Tasks
    {
        public void PlayAnimation(string dictionary, string name, float speed, int duration, AnimationFlags flags)
        {
            UI.Print("Task.PlayAnimation", dictionary, name, speed, duration, flags);
        }

        public void ClearAllImmediately()
        {
            UI.Print("Task.ClearAllImmediately");
        }
    }
}
