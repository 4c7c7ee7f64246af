// A stand-in for the Unity engine, not the engine: what the scripts call, and what a host needs.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;
using MathNet.Numerics.IntegralTransforms;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the original's GameObject and components; returns the copy of what it was given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null)
				source = ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			Object result = copy;
			for (int i = 0; i < source.components.Count; i++)
			{
				Component part = copy.Add((Component)source.components[i].MemberwiseClone());
				if (source.components[i] == original)
					result = part;
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return result;
		}

		public static void Destroy(Object obj, float t)
		{
			((GameObject)obj).destroyAt = Time.time + t;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return gameObject.GetComponent<Camera>(); }
		}

		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Turns by those degrees about its own axes.
		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles);
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		// The host's: the textures' offsets and scales by property name.
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			scales[propertyName] = scale;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal float destroyAt = float.PositiveInfinity;
		internal bool woken;

		// The host's: a new object in the scene, or with inScene false a prefab held outside it.
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Application.scene.Add(this);
		}

		// The host's.
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component part)
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		// The host's.
		public T GetComponent<T>() where T : Component
		{
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T)
					return (T)components[i];
			return null;
		}

		// The host's: calls that method on each component that has it, as the engine's events do.
		public void SendMessage(string methodName, object value = null)
		{
			for (int i = 0; i < components.Count; i++)
			{
				MethodInfo method = components[i].GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke(components[i], method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			for (int i = 0; i < Application.scene.Count; i++)
				if (Application.scene[i].tag == tag)
					found.Add(Application.scene[i]);
			return found.ToArray();
		}

		// The host's.
		public static GameObject Find(string name)
		{
			for (int i = 0; i < Application.scene.Count; i++)
				if (Application.scene[i].name == name)
					return Application.scene[i];
			return null;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format("({0:F3}, {1:F3})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 up = new Vector3(0, 1, 0);
		public static Vector3 left = new Vector3(-1, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:F3}, {1:F3}, {2:F3})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Turns about z, then x, then y, as the engine does.
		public static Quaternion Euler(Vector3 euler)
		{
			return Axis(euler.y, Vector3.up) * Axis(euler.x, new Vector3(1, 0, 0)) * Axis(euler.z, new Vector3(0, 0, 1));
		}

		static Quaternion Axis(float degrees, Vector3 axis)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Application
	{
		// The host's: the objects in the scene, and whether Quit was called.
		public static List<GameObject> scene = new List<GameObject>();
		public static bool quitting;

		public static void Quit()
		{
			quitting = true;
		}

		// The host's: starts an empty scene at time 0.
		public static void NewScene()
		{
			scene.Clear();
			quitting = false;
			Time.time = 0;
			Input.keys.Clear();
			AudioListener.samples = new float[0];
		}

		// The host's: one frame. Returns false once Quit was called.
		public static bool RunFrame(float deltaTime)
		{
			Time.time += deltaTime;
			GUI.drawn.Clear();
			GameObject[] objects = scene.ToArray();
			for (int i = 0; i < objects.Length; i++)
				if (!objects[i].woken)
					objects[i].SendMessage("Awake");
			for (int i = 0; i < objects.Length; i++)
				if (!objects[i].woken)
					objects[i].SendMessage("Start");
			for (int i = 0; i < objects.Length; i++)
			{
				objects[i].woken = true;
				objects[i].SendMessage("Update");
			}
			for (int i = 0; i < objects.Length; i++)
				objects[i].SendMessage("OnGUI");
			Input.click = null;
			for (int i = scene.Count - 1; i >= 0; i--)
				if (scene[i].destroyAt <= Time.time)
					scene.RemoveAt(i);
			return !quitting;
		}
	}

	public static class Time
	{
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1024;
	}

	public static class Input
	{
		// The host's: the keys held, and the next frame's click from the top left.
		public static List<string> keys = new List<string>();
		public static Vector2? click;

		public static bool GetKey(string name)
		{
			return keys.Contains(name);
		}
	}

	public static class GUI
	{
		// The host's: the controls drawn in this frame, each with its text and screen rectangle.
		public static List<string> drawn = new List<string>();
		static Vector2 corner;

		public static void BeginGroup(Rect position)
		{
			corner = new Vector2(position.x, position.y);
		}

		public static void EndGroup()
		{
			corner = new Vector2(0, 0);
		}

		public static void Box(Rect position, string text)
		{
			Draw("Box", position, text);
		}

		// True when the frame's click lies inside the button.
		public static bool Button(Rect position, string text)
		{
			Rect r = Draw("Button", position, text);
			if (Input.click == null)
				return false;
			Vector2 c = Input.click.Value;
			return c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
		}

		static Rect Draw(string kind, Rect r, string text)
		{
			r.x += corner.x;
			r.y += corner.y;
			drawn.Add(kind + " \"" + text + "\" at " + r.x + ", " + r.y + " size " + r.width + " x " + r.height);
			return r;
		}
	}

	public enum FFTWindow
	{
		Hamming
	}

	public static class AudioListener
	{
		// The host's: the samples played from time 0.
		public static float[] samples = new float[0];
		public static int sampleRate = 44100;

		// The magnitudes of the FFT of the last 2 x numSamples samples heard, the window applied.
		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			int n = 2 * numSamples;
			int end = (int)(Time.time * sampleRate);
			double[] weights = MathNet.Numerics.Window.Hamming(n);
			Complex[] data = new Complex[n];
			for (int i = 0; i < n; i++)
			{
				int at = end - n + i;
				if (at >= 0 && at < samples.Length)
					data[i] = samples[at] * weights[i];
			}
			Fourier.Forward(data, FourierOptions.NoScaling);
			float[] spectrum = new float[numSamples];
			for (int i = 0; i < numSamples; i++)
				spectrum[i] = (float)(data[i].Magnitude / n);
			return spectrum;
		}
	}
}
