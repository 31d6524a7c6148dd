using UnityEngine;

/// <summary>
/// Four reels that reroll at random until each is clicked, forming a title.
/// </summary>
[System.Serializable]
public class ReiRei : MonoBehaviour
{
	public GUIStyle reiStyle;
	public AudioClip destiny;
	
	public string[] reiList1;
	public string[] reiList2;
	public string[] reiList3;
	public string[] reiList4;
	
	private int i1;
	private int i2;
	private int i3;
	private int i4;

	private bool i1Stop;
	private bool i2Stop;
	private bool i3Stop;
	private bool i4Stop;
	
	void Start()
	{
		audio.clip = destiny;
		audio.Play();
	}
	void OnGUI()
	{
		//Dimensions
		GUI.Box(new Rect(0,0,640,25),"FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350),"Rei Rei");
		GUI.Label(new Rect(0,60,640,540),"YOU ARE\n\nREI" + "                                          REI" + "\n\nTHE\n\n\n\n\nDESTINED TO", reiStyle);
		
		// OnGUI runs several times per frame (layout, repaint, input), so unstopped reels get a
		// new random value only on repaint, and a click stops a reel on the entry drawn.
		if(Event.current.type == EventType.Repaint){
		if(!i1Stop) i1 = ReiList(reiList1, i1);
		if(!i2Stop) i2 = ReiList(reiList2, i2);
		if(!i3Stop) i3 = ReiList(reiList3, i3);
		if(!i4Stop) i4 = ReiList(reiList4, i4);
		}

		// Clicking a reel freezes it on the entry shown. Reset lets all four roll again.
		if(GUI.Button(new Rect(138,150,168,30),reiList1[i1])) i1Stop = true;
		if(GUI.Button(new Rect(336,150,168,30),reiList2[i2])) i2Stop = true;
		if(GUI.Button(new Rect(138,228,168,30),reiList3[i3])) i3Stop = true;
		if(GUI.Button(new Rect(336,228,168,30),reiList4[i4])) i4Stop = true;
		
		//Reset Button
		if(GUI.Button(new Rect(30,280,128,30),"Reset")){
		i1Stop = false;
		i2Stop = false;
		i3Stop = false;
		i4Stop = false;
		}
		//Quit Button
		if(GUI.Button(new Rect(30,320,128,30),"Quit")){
		Application.LoadLevel("Main");
		}
	}
	/// <summary>
	/// The incoming i is ignored. Random.Range with int arguments excludes the maximum, so the
	/// result is 0..Length-1 and arr must not be empty.
	/// </summary>
	public int ReiList(string[] arr, int i)
	{
		//Picks a random index into the string array
		i = Random.Range(0,arr.Length);
		
		return i;
	}
}
