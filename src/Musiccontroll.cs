/*
 * Drives scene objects from the audio that is currently playing. Each frame, Update samples the
 * listener's spectrum and sums three neighbouring bins into each of four bands. It then rotates,
 * rescales or moves objects tagged "music_1" according to their exact names and those band values.
 * Integer flags, set through the public setter methods, switch on extra effects only when they
 * equal 1. The other public methods spawn prefabs at fixed positions or quit the application.
 */
using UnityEngine;

[System.Serializable]
public class Musiccontroll : MonoBehaviour {


	public GameObject thePrefab;
	public GameObject VelnevikPrefab;
	public GameObject sokcsofennyel;
	public GameObject sokcsofennyel2;
	public int csovesfeny = 0;
	public int kekforog = 0 ;
	public int rezgokamera = 0 ;
	public int mozgokamera = 0 ;
	public int fieldoff = 0 ;
	
	// Use this for initialization
	void  Start (){

	
	}
	
	// Update is called once per frame
	void  Update (){
		if(Input.GetKey("escape"))
				Application.Quit();

		// Unity requires the sample count to be a power of two between 64 and 8192. The returned
		// array has 1024 entries, so the bins read below (up to 44) are in range.
		float[]spectrum = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
		// Each band sums three adjacent bins. R covers the lowest bins and B the highest of the
		// four.
		float R = spectrum[3] + spectrum[2] + spectrum[4];
		float C = spectrum[11] + spectrum[12] + spectrum[13];
		float A = spectrum[22] + spectrum[23] + spectrum[24];
		float B = spectrum[42] + spectrum[43] + spectrum[44];

		if (fieldoff == 1)
		{
			// Only the value 1 enables this. For example, with C = 0.4 the field of view becomes
			// 128 + 10 = 138.
			camera.fieldOfView = 128 + C * 25 ; 
		}
		
		//minden music_1es tag modositasa

		GameObject[]testarray = GameObject.FindGameObjectsWithTag("music_1");

		// Names are matched exactly and case-sensitively, and tagged objects with other names are
		// left alone. Rotate is called once per frame without scaling by time, so the turn per
		// frame depends only on the band value.
		for (int i= 0; i< testarray.Length;i++){
			string obj = testarray[i].name;

		if (obj=="Clock_5"){
			
			testarray[i].transform.Rotate(Vector3.up * C * (-40));
		}
		else if (obj=="Clock_2"){
			testarray[i].transform.Rotate(Vector3.up * A * 40);
		}
		
		else if (obj=="Clock_3"){
			
			testarray[i].transform.Rotate(Vector3.up * B * (-40));
		}
		else if (obj=="Clock_4"){
			
			testarray[i].transform.Rotate(Vector3.up * A * -40);
		}
		else if (obj=="vellam"){
			// The x scale is overwritten, not accumulated. With C = 0.02 it becomes 2, and it
			// drops to 0 when the band is silent.
			float X = C * 100 ;
			Vector3 fltvector3 = testarray[i].transform.localScale;
			fltvector3.x=X;
			testarray[i].transform.localScale=fltvector3;
			testarray[i].transform.Rotate(Vector3.up * A * -50);
		}
		else if (obj=="vellam_3"){
			
			testarray[i].transform.Rotate(Vector3.up * A * 60);
		}
		else if (obj=="Velnevik3D"){
			
			testarray[i].transform.Rotate(Vector3.up * C * 100);
		}
		else if (obj=="Earth39"){
			
			testarray[i].transform.Rotate(Vector3.up * R * 100);
		}
		else if (obj=="cso_1"){
			
			testarray[i].transform.Rotate(Vector3.up * R * -50);
		}
		else if (obj=="cso_12"){
			
			testarray[i].transform.Rotate(Vector3.up * C * -150);
		}
		else if (obj=="cso_13"){
			
			testarray[i].transform.Rotate(Vector3.up * C * 150);
		}
		else if (obj=="cso_10"){
			
			testarray[i].transform.Rotate(Vector3.up * R * -70);
		}
		else if (obj=="cso_11"){
			
			testarray[i].transform.Rotate(Vector3.up * C * 70);
		}else if (obj=="fenymozgato"){
			// The position is set absolutely each frame. Only z follows A; for example, A = 0.005
			// gives z = 10001.
			testarray[i].transform.position = new Vector3(-45,10000, 9996+A*1000 );
			testarray[i].transform.Rotate(Vector3.left * A * 70);
			testarray[i].transform.Rotate(Vector3.up * C * 70);
		}
		else if (obj=="soksokfeny"){
			testarray[i].transform.position = new Vector3(0,10000,A*1000);
			float X = C * 4 ;
			Vector3 fltvector3 = testarray[i].transform.localScale;
			fltvector3.x=X;
			testarray[i].transform.localScale=fltvector3;
			testarray[i].transform.Rotate(Vector3.left * A * 170);
		}
		
		}
		
		//kocka forgatasa
		
		if (kekforog == 1){
			// Each enabled flag repeats the tag search, so one frame can search the tagged objects
			// up to four times.
			GameObject[]testarray2 = GameObject.FindGameObjectsWithTag("music_1");
			for (int i= 0; i< testarray2.Length;i++){
				string obj = testarray2[i].name;
				if (obj=="KekCube"){
					testarray2[i].transform.Rotate(Vector3.up * R * -15);
					testarray2[i].transform.Rotate(Vector3.left * C * -10);
				}
			}
		}
		//kamera mozgatasa
		if (rezgokamera == 1){
			GameObject[]testarray3 = GameObject.FindGameObjectsWithTag("music_1");
			for (int i= 0; i< testarray3.Length;i++){
				string obj = testarray3[i].name;
				if (obj
					=="Main_Camera_rezonator_1"){
					// Sets the position outright, with x and z pinned to 0 and only y following A.
					testarray3[i].transform.position = new Vector3(0 , A*1 ,0 );
					
				}
			}
		}
		if (csovesfeny == 1){
			GameObject[]testarray4 = GameObject.FindGameObjectsWithTag("music_1");
			for (int i= 0; i< testarray4.Length;i++){
				string obj = testarray4[i].name;
				if (obj
					=="csovekben_fenyek"){
					testarray4[i].transform.Rotate(Vector3.left * C * 150 );
					
				}
			}
		}
	}

	/// <summary>
	/// This setter and the others like it only store the value. Update reads the stored value on
	/// its next run.
	/// </summary>
	public void forogjoneakekocka (int kekforog2)	{
		
		kekforog = kekforog2 ;
	}
	
	public void rezgokamera1 (int rezgokamera2)	{
		
		rezgokamera = rezgokamera2 ;
	}
	
	public void mozgokamera1 (int mozgokamera2)	{
		
		mozgokamera = mozgokamera2 ;
	}
	
	public void fieldoff1 (int fieldoff2)	{
		
		fieldoff = fieldoff2 ;
	}
	
	public void bumm1() {
		// Spawns the prefab at a fixed world position, using this object's rotation rather than
		// the prefab's.
		Instantiate (thePrefab,new Vector3( 0, 160, 0),transform.rotation);
	}
	public void bumm5() {
		// Two copies are placed on opposite sides of the y axis, both at height 155.
		Instantiate (thePrefab,new Vector3(10, 155, 10),transform.rotation);
		Instantiate (thePrefab,new Vector3(-10, 155, -10),transform.rotation);
	}
	public void sokcsofennyelmegjelenik() {
		Instantiate (sokcsofennyel,new Vector3(-45.29041f ,10002.85f,10117.44f  ),transform.rotation);
	}
	public void sokcsofennyelmegjelenik2() {
		Instantiate (sokcsofennyel2,new Vector3(0 ,10000,0),transform.rotation);
	}
	public void Feryxleesik() {
		Instantiate (VelnevikPrefab,new Vector3(0,286,0 ),transform.rotation);
	}
	public void exxit() {
				Application.Quit();
	}

	public void csobenfeny_1 (int csovesfeny2)	{
		
		csovesfeny  = csovesfeny2 ;
	}
}
