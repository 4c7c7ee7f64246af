/*
 * These tests drive the engine by hand: each starts a fresh scene, adds components and tagged
 * objects, steps time with RunFrame, and then checks transforms, GUI output, camera and material
 * state. Band reads the spectrum after the frame, so expected values come from the same audio the
 * components saw. Music gives a reproducible noise source, and Tagged adds objects found through
 * the "music_1" tag. Every test calls NewScene, directly or through Music, first, because scene,
 * input and audio are static state they all share.
 */
using UnityEngine;
using Xunit;

// One class, as the tests share the engine's one scene.
public class JobTests
{
	/// <summary>
	/// Band sums three adjacent bins of a 1024-bin, channel-0, Hamming spectrum, so Band(11) is
	/// bins 11 + 12 + 13.
	/// </summary>
	static float Band(int first)
	{
		float[] spectrum = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
		return spectrum[first] + spectrum[first + 1] + spectrum[first + 2];
	}

	/// <summary>
	/// The object joins whatever scene the latest NewScene started, so Tagged must follow Music().
	/// </summary>
	static Transform Tagged(string name)
	{
		GameObject tagged = new GameObject(name);
		tagged.tag = "music_1";
		return tagged.transform;
	}

	// A new scene with a Musiccontroll, playing noise, whose every bin differs.
	static GameObject Music()
	{
		Application.NewScene();
		// The fixed seed makes the noise, and so every Band value, the same on every run; the
		// samples lie in [-0.5, 0.5).
		System.Random random = new System.Random(1);
		AudioListener.samples = new float[100000];
		for (int i = 0; i < 100000; i++)
			AudioListener.samples[i] = (float)random.NextDouble() - 0.5f;
		GameObject music = new GameObject("Music");
		music.AddComponent<Musiccontroll>();
		return music;
	}

	[Fact]
	public void MenuClickSpawnsThatEffect()
	{
		Application.NewScene();
		Screen.width = 1000;
		// With a 1000-wide screen, the expected box starts at 135 = (1000 − 730) / 2.
		new GameObject("Menu").AddComponent<FreeEffectMain>().Type03 = new GameObject("Type03", false).transform;
		Application.RunFrame(0.1f);
		Assert.Equal("Box \"Select EffectName Button\" at 135, 20 size 730 x 80", GUI.drawn[0]);
		Assert.Equal(9, GUI.drawn.Count);

		// The two clicks come in separate frames. Only Type03 is set, and the asserts expect the
		// scene to hold just the menu plus one clone at the origin.
		Input.click = new Vector2(330, 60);
		Application.RunFrame(0.1f);
		Input.click = new Vector2(230, 60);
		Application.RunFrame(0.1f);
		Assert.Equal(2, Application.scene.Count);
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Type03(Clone)").transform.position);
	}

	[Fact]
	public void EffectRemovesItselfAfterSevenAndAHalfSeconds()
	{
		Application.NewScene();
		new GameObject("Effect").AddComponent<FreeEffectOperate>();
		// The effect is still there at 7.4 s after the first frame and gone at 7.6 s, which
		// brackets a 7.5 s limit counted from that point.
		Application.RunFrame(0.5f);
		Application.RunFrame(7.4f);
		Assert.NotNull(GameObject.Find("Effect"));
		Application.RunFrame(0.2f);
		Assert.Null(GameObject.Find("Effect"));
	}

	[Fact]
	public void MusicMovesTheTaggedObjects()
	{
		Music();
		Transform earth = Tagged("Earth39");
		Transform clock = Tagged("Clock_3");
		Transform vellam = Tagged("vellam");
		Transform light = Tagged("fenymozgato");
		Application.RunFrame(1);
		Assert.Equal(Quaternion.Euler(Vector3.up * Band(2) * 100), earth.rotation);
		Assert.Equal(Quaternion.Euler(Vector3.up * Band(42) * (-40)), clock.rotation);
		Assert.Equal(Band(11) * 100, vellam.localScale.x);
		Assert.Equal(new Vector3(-45, 10000, 9996 + Band(22) * 1000), light.position);

		// With no samples, the expected result is that rotation is left alone while vellam's scale
		// drops to 0.
		AudioListener.samples = new float[0];
		Quaternion before = earth.rotation;
		Application.RunFrame(1);
		Assert.Equal(before, earth.rotation);
		Assert.Equal(0, vellam.localScale.x);
	}

	[Fact]
	public void SwitchesActOnlyWhileOne()
	{
		GameObject music = Music();
		Camera camera = music.AddComponent<Camera>();
		Transform cube = Tagged("KekCube");
		Transform shaken = Tagged("Main_Camera_rezonator_1");
		Transform lights = Tagged("csovekben_fenyek");
		// Sending 1 turns each switch on; the second pass sends 2, after which a whole frame must
		// leave all four values unchanged.
		string[] switches = { "fieldoff1", "forogjoneakekocka", "rezgokamera1", "csobenfeny_1" };
		for (int i = 0; i < switches.Length; i++)
			music.SendMessage(switches[i], 1);
		Application.RunFrame(1);
		Assert.Equal(128 + Band(11) * 25, camera.fieldOfView);
		Assert.NotEqual(Quaternion.identity, cube.rotation);
		Assert.NotEqual(Quaternion.identity, lights.rotation);
		Assert.Equal(new Vector3(0, Band(22), 0), shaken.position);

		for (int i = 0; i < switches.Length; i++)
			music.SendMessage(switches[i], 2);
		float fieldOfView = camera.fieldOfView;
		Quaternion cubeBefore = cube.rotation;
		Quaternion lightsBefore = lights.rotation;
		Vector3 shakenBefore = shaken.position;
		Application.RunFrame(0.5f);
		Assert.Equal(fieldOfView, camera.fieldOfView);
		Assert.Equal(cubeBefore, cube.rotation);
		Assert.Equal(lightsBefore, lights.rotation);
		Assert.Equal(shakenBefore, shaken.position);
	}

	[Fact]
	public void SpawnersPutPrefabsAtTheirPoints()
	{
		GameObject music = Music();
		// The 30° turn lets the loop check that every spawned clone copies the spawner's rotation.
		music.transform.rotation = Quaternion.Euler(Vector3.up * 30);
		Musiccontroll controll = music.GetComponent<Musiccontroll>();
		controll.thePrefab = new GameObject("Bumm", false);
		controll.VelnevikPrefab = new GameObject("Velnevik", false);
		controll.sokcsofennyel = new GameObject("Sok", false);
		controll.sokcsofennyel2 = new GameObject("Sok2", false);
		music.AddComponent<robbanasfunkcio>().thePrefab2 = new GameObject("Bumm2", false);
		string[] spawners = { "bumm1", "bumm5", "sokcsofennyelmegjelenik", "sokcsofennyelmegjelenik2", "Feryxleesik" };
		for (int i = 0; i < spawners.Length; i++)
			music.SendMessage(spawners[i]);

		string spawned = "";
		// Index 0 is the Music object. The prefabs built with the false flag do not appear in the
		// expected list, so only the clones follow, in spawn order.
		for (int i = 1; i < Application.scene.Count; i++)
		{
			spawned += Application.scene[i].name + Application.scene[i].transform.position + " ";
			Assert.Equal(music.transform.rotation, Application.scene[i].transform.rotation);
		}
		Assert.Equal("Bumm(Clone)(0.000, 160.000, 0.000) Bumm2(Clone)(0.000, 160.000, 0.000) Bumm(Clone)(10.000, 155.000, 10.000) Bumm(Clone)(-10.000, 155.000, -10.000) "
			+ "Sok(Clone)(-45.290, 10002.850, 10117.440) Sok2(Clone)(0.000, 10000.000, 0.000) Velnevik(Clone)(0.000, 286.000, 0.000) ", spawned);
	}

	[Fact]
	public void EscapeAndExxitQuit()
	{
		Music();
		// RunFrame returns false once quitting, whether from the escape key or the "exxit"
		// message.
		Assert.True(Application.RunFrame(0.1f));
		Input.keys.Add("escape");
		Assert.False(Application.RunFrame(0.1f));

		// The test relies on Music() starting a new scene that clears the quit left by the escape
		// key.
		Music().SendMessage("exxit");
		Assert.False(Application.RunFrame(0.1f));
	}

	[Fact]
	public void SpriteSheetStepsThroughItsTiles()
	{
		Application.NewScene();
		GameObject sprite = new GameObject("Sprite");
		Material material = sprite.AddComponent<Renderer>().material;
		sprite.AddComponent<animtex>();
		Application.RunFrame(3.25f);
		// Comparing the printed forms allows rounding differences smaller than the printed
		// precision; a scale of 1/24 means tile offsets step in 24ths.
		Assert.Equal(new Vector2(8f / 24, 0).ToString(), material.offsets["_MainTex"].ToString());
		Assert.Equal(new Vector2(1f / 24, 1), material.scales["_MainTex"]);
	}
}
