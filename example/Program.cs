// The example host: builds the scene that src/ expects and plays it, doing the engine's part.
using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Main expects args[0] to name a WAV file, builds the objects the scripts look up by name and tag,
/// then runs commands from standard input one line at a time until input ends or the application
/// quits.
/// </summary>
public class Program
{
	public static void Main(string[] args)
	{
		// Each name here becomes its own GameObject with the shared "music_1" tag.
		string[] musicNames = { "Clock_5", "Clock_2", "Clock_3", "Clock_4", "vellam", "vellam_3", "Velnevik3D", "Earth39", "cso_1",
			"cso_12", "cso_13", "cso_10", "cso_11", "fenymozgato", "soksokfeny", "KekCube", "Main_Camera_rezonator_1", "csovekben_fenyek" };
		GameObject main = new GameObject("Main_Camera");
		Camera camera = main.AddComponent<Camera>();
		Musiccontroll music = main.AddComponent<Musiccontroll>();
		FreeEffectMain menu = main.AddComponent<FreeEffectMain>();
		// This fills FreeEffectMain's fields Type01 to Type08 by reflection, so each must exist as
		// a public field of that name; otherwise GetField returns null and SetValue throws.
		for (int i = 1; i <= 8; i++)
		{
			GameObject effect = new GameObject("Type0" + i, false);
			effect.AddComponent<FreeEffectOperate>();
			typeof(FreeEffectMain).GetField("Type0" + i).SetValue(menu, effect.transform);
		}
		music.thePrefab = new GameObject("Bumm", false);
		music.VelnevikPrefab = new GameObject("Velnevik", false);
		music.sokcsofennyel = new GameObject("Sokcsofennyel", false);
		music.sokcsofennyel2 = new GameObject("Sokcsofennyel2", false);
		new GameObject("Robbanas").AddComponent<robbanasfunkcio>().thePrefab2 = new GameObject("Robbanas2", false);
		for (int i = 0; i < musicNames.Length; i++)
			new GameObject(musicNames[i]).tag = "music_1";
		GameObject sprite = new GameObject("Sprite");
		Material material = sprite.AddComponent<Renderer>().material;
		sprite.AddComponent<animtex>();

		// A 16-bit PCM WAV: the listener hears the first channel of its data chunk.
		byte[] wav = File.ReadAllBytes(args[0]);
		// These fixed offsets hold the channel count and sample rate only when the fmt chunk comes
		// first, straight after the 12-byte RIFF/WAVE header.
		int channels = BitConverter.ToInt16(wav, 22);
		AudioListener.sampleRate = BitConverter.ToInt32(wav, 24);
		// The chunk walk starts after the RIFF header and skips 8 header bytes plus the stated
		// size each time. For example, a 16-byte fmt chunk at 12 moves the search to 36.
		int at = 12;
		while (Encoding.ASCII.GetString(wav, at, 4) != "data")
			at += 8 + BitConverter.ToInt32(wav, at + 4);
		// Each frame holds one 2-byte sample per channel, so 8000 data bytes in stereo give 2000
		// frames.
		AudioListener.samples = new float[BitConverter.ToInt32(wav, at + 4) / 2 / channels];
		for (int i = 0; i < AudioListener.samples.Length; i++)
			AudioListener.samples[i] = BitConverter.ToInt16(wav, at + 8 + 2 * i * channels) / 32768f;

		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "play")
			{
				// The seconds are turned into 60 fps frames, so "play 2.5" runs 150 frames,
				// stopping early if RunFrame returns false. Keys are cleared after every frame, so
				// a "key" command is seen by one frame only.
				int frames = (int)(float.Parse(words[1]) * 60);
				for (int f = 0; f < frames && Application.RunFrame(1f / 60); f++)
					Input.keys.Clear();
				if (Application.quitting)
					break;
				// After playing, the scene's transforms, the time, the camera and texture state,
				// and this frame's GUI lines are printed, in that order.
				for (int i = 0; i < Application.scene.Count; i++)
				{
					Transform t = Application.scene[i].transform;
					Console.WriteLine(Application.scene[i].name + " position " + t.position + " rotation " + t.rotation + " scale " + t.localScale);
				}
				Console.WriteLine("time " + Time.time.ToString("F2") + ", field of view " + camera.fieldOfView + ", texture offset "
					+ material.offsets["_MainTex"] + " scale " + material.scales["_MainTex"]);
				for (int i = 0; i < GUI.drawn.Count; i++)
					Console.WriteLine(GUI.drawn[i]);
			}
			else if (words[0] == "key")
				Input.keys.Add(words[1]);
			else if (words[0] == "click")
				Input.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			else if (words[0] == "send")
				GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
			else
				Console.WriteLine("unknown command: " + words[0]);
		}
		if (Application.quitting)
			Console.WriteLine("quit");
	}
}
