// Stand-in for the Unity engine, written from what the game's scripts call: vectors, input, time,
// log, quit, animator and sprites. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        // Un delta negativo aleja del objetivo
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var distancia = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (distancia == 0 || distancia <= maxDistanceDelta)
            {
                return target;
            }
            var k = maxDistanceDelta / distancia;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        /// <summary>
        /// Returns the set value with no smoothing, and 0 for an unknown name; Unity throws
        /// ArgumentException for an axis not set up in its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var valor) ? valor : 0;
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        // Para el anfitrion: un eje queda hasta que se cambie, un boton dura un cuadro
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressButton(string buttonName) => pressed.Add(buttonName);
        internal static void Release() => pressed.Clear();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitCalled { get; private set; }

        /// <summary>
        /// Only records the call here; Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            quitCalled = true;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var valor) && valor;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Sprite
    {
        public string name;
    }
}
