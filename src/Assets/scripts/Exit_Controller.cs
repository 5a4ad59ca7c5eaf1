using UnityEngine;

[System.Serializable]
public class Exit_Controller : MonoBehaviour {

	private float originalWidth = 1280;  // define here the original resolution
	private float originalHeight = 800; // you used to create the GUI contents 
								  
	public Texture main_bg;
	public Rect main_bgR;
	public Texture bg;
	public Rect bgR;
	public GUIStyle ys;
	public Rect ysR;
	public GUIStyle no;
	public Rect noR;
	public bool is_popup;
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	void OnGUI()
	{
		if(is_popup){
		Vector2 ratio= new Vector2(Screen.width/originalWidth, Screen.height/originalHeight);
		
		Matrix4x4 guiMatrix= Matrix4x4.identity;  // create the matrix
		guiMatrix.SetTRS(new Vector3(1,1,1),Quaternion.identity, new Vector3(ratio.x, ratio.y, 1)); // update the matrix
			
		GUI.matrix=guiMatrix;     // and voila ...

		GUI.DrawTexture(main_bgR,main_bg);
		GUI.DrawTexture(bgR,bg);
		if(GUI.Button(ysR,string.Empty,ys))
			Application.Quit();
		if(GUI.Button(noR,string.Empty,no))
			is_popup=false;
			
			GUI.matrix=Matrix4x4.identity;
		}
	}
}
