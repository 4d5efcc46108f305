/*
 * Draws an immediate-mode menu for customising parts of a building, shown only while the sibling
 * CharacterCost component reports the Armor selection. Start hides every object in the nine arrays
 * except index 0 of each. From then on, each OnGUI pass draws a fixed left column of three
 * category buttons. It then draws the right-hand panel for whichever category submenuSelected
 * holds. Panel buttons switch chimney, railing and step parts on or off, or set mainTexture on the
 * first material of each part's renderer.
 */
using UnityEngine;

public class ChangeArmor : MonoBehaviour
{
	/// <summary>
	/// The enum's first three values are the ones the left-column buttons assign and the switch in
	/// OnGUI handles: Helm opens the chimney panel, Should the railing panel and Chest the step
	/// panel. Any other value draws no right-hand panel.
	/// </summary>
	private enum submenu {Helm, Should, Shouldw, Chest, Chestw, Wrists, Wristsw, Boots, Bootsw};
	/// <summary>
	/// Read in OnGUI on every pass to decide whether the menu is drawn at all; fetched once in
	/// Start from the same GameObject.
	/// </summary>
	private CharacterCost cost;
	/// <summary>
	/// Persists between OnGUI passes, so the chosen panel stays open until another left-column
	/// button is pressed.
	/// </summary>
	private submenu submenuSelected;
	/// <summary>
	/// Start reads element 0 of this array and of each of the eight below, so each needs at least
	/// one element. An empty array throws IndexOutOfRangeException in Start.
	/// </summary>
	public GameObject[] Helm;
	public GameObject[] Should;
	public GameObject[] Shouldw;
	public GameObject[] Chest;
	public GameObject[] Chestw;
	public GameObject[] Wrists;
	public GameObject[] Wristsw;
	public GameObject[] Boots;
	public GameObject[] Bootsw;
	
	//Chimney
	public GameObject Chimney1;
	public GameObject Chimney2;
	public GameObject Chimney3;
	public GameObject Chimney4;
	//Railing
	public GameObject Railing1;
	/// <summary>
	/// Railing2 is the only railing object whose visibility the railing panel changes. Railing1,
	/// Railing3 and the fifteen cubes stay as placed in the scene and only receive textures.
	/// </summary>
	public GameObject Railing2;						//矮墙
	public GameObject Railing3;
	//RailingCube
	public GameObject RailingCube1;
	public GameObject RailingCube2;
	public GameObject RailingCube3;
	public GameObject RailingCube4;
	public GameObject RailingCube5;
	public GameObject RailingCube6;
	public GameObject RailingCube7;	
	public GameObject RailingCube8;
	public GameObject RailingCube9;
	public GameObject RailingCube10;
	public GameObject RailingCube11;
	public GameObject RailingCube12;
	public GameObject RailingCube13;	
	public GameObject RailingCube14;
	public GameObject RailingCube15;
	//Step
	public GameObject Step1;
	public GameObject Step2;
	public GameObject Step3;
	
	//ChimneyTexture
	public Texture2D ChimneyTexture1;
	/// <summary>
	/// Texture fields 1 to 6 in each group match the six material buttons in reading order: left
	/// then right, top row first.
	/// </summary>
	public Texture2D ChimneyTexture2;
	public Texture2D ChimneyTexture3;
	public Texture2D ChimneyTexture4;
	public Texture2D ChimneyTexture5;
	public Texture2D ChimneyTexture6;
	
	//RailingTexture
	public Texture2D RailingTexture1;
	public Texture2D RailingTexture2;
	public Texture2D RailingTexture3;
	public Texture2D RailingTexture4;
	public Texture2D RailingTexture5;
	public Texture2D RailingTexture6;
		
	//StepTexture
	public Texture2D StepTexture1;
	public Texture2D StepTexture2;
	public Texture2D StepTexture3;
	public Texture2D StepTexture4;
	public Texture2D StepTexture5;
	public Texture2D StepTexture6;
	
	/// <summary>
	/// mySkin styles the boxes and the right-hand panel buttons. mySkin2 styles only the three
	/// large category buttons.
	/// </summary>
	public GUISkin mySkin;
	public GUISkin mySkin2;
	
	/// <summary>
	/// Sets the chimney panel as the default and leaves exactly one visible variant per array.
	/// </summary>
	void Start ()
	{
		// If the GameObject has no CharacterCost, cost stays null and the first OnGUI call throws
		// on cost.selected.
		cost = GetComponent<CharacterCost>();
		
		submenuSelected = submenu.Helm;
		
		// Every element is switched off first and element 0 switched back on afterwards, so the
		// order of these two steps matters. For a three-element array, elements 1 and 2 end hidden
		// and element 0 ends visible. A null element in any array throws here.
		foreach(GameObject curObject in Helm)
			curObject.active = false;
		Helm[0].active = true;
		
		foreach(GameObject curObject in Should)
			curObject.active = false;
		Should[0].active = true;
		
		foreach(GameObject curObject in Shouldw)
			curObject.active = false;
		Shouldw[0].active = true;
		
		foreach(GameObject curObject in Chest)
			curObject.active = false;
		Chest[0].active = true;
		
		foreach(GameObject curObject in Chestw)
			curObject.active = false;
		Chestw[0].active = true;
		
		foreach(GameObject curObject in Wrists)
			curObject.active = false;
		Wrists[0].active = true;
		
		foreach(GameObject curObject in Wristsw)
			curObject.active = false;
		Wristsw[0].active = true;
		
		foreach(GameObject curObject in Boots)
			curObject.active = false;
		Boots[0].active = true;
		
		foreach(GameObject curObject in Bootsw)
			curObject.active = false;
		Bootsw[0].active = true;
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Unity may call this several times per frame, once per GUI event. It is harmless to repeat,
	/// because every button action sets a fixed state rather than toggling.
	/// </summary>
	void OnGUI ()
	{
		// Nothing is drawn, and no button can change the scene, unless the Armor selection is
		// active.
		if(cost.selected == CharacterCost.selections.Armor)
		{
			// GUI.skin is global while OnGUI runs, so each assignment affects every control drawn
			// after it until the next one.
			GUI.skin = mySkin;
			GUI.Box(new Rect(10, 15, 120, 255), " 装 饰 ");
			GUI.skin = mySkin2;
			// Buttons are 70 high, placed every 75 pixels from y 40, leaving 5-pixel gaps. The
			// last one ends at y 260, inside the box that ends at 270.
			if(GUI.Button(new Rect(20, 40, 100, 70), " 烟 囱 "))
				submenuSelected = submenu.Helm;
			if(GUI.Button(new Rect(20, 115, 100, 70), " 护 栏 "))
				submenuSelected = submenu.Should;
			if(GUI.Button(new Rect(20, 190, 100, 70), " 台 阶 "))
				submenuSelected = submenu.Chest;
			
			// Switched back so the right-hand panel uses mySkin instead of the category-button
			// skin.
			GUI.skin = mySkin;
			// Each case draws an upper box (y 15 to 130) of shape buttons and a lower box (y 145
			// to 310) holding a two-by-three grid of material buttons. The grid uses columns at x
			// 150 and 215 and rows at y 175, 220 and 265.
			switch(submenuSelected)
			{
			case submenu.Helm:
				GUI.Box(new Rect(140, 15, 140, 115), " 烟 囱 ");
				// The four shape buttons combine the chimney parts: column turns on 1 and 3,
				// column with lid turns on 1, 2 and 3, square turns on 3 alone, and square with
				// lid turns on 3 and 4. Chimney3 stays visible in every shape.
				if(GUI.Button(new Rect(150, 40, 60, 35), " 柱 形 "))
				{
					// All four flags are set on every press, so the result does not depend on
					// which shape was chosen before.
					Chimney1.active = true;
					Chimney2.active = false;
					Chimney3.active = true;
					Chimney4.active = false;
				}
				// Lid variant of the column shape: Chimney2 is added to the column parts 1 and 3.
				if(GUI.Button(new Rect(210, 40, 60, 35), " 有 盖 "))
				{
					Chimney1.active = true;
					Chimney2.active = true;
					Chimney3.active = true;
					Chimney4.active = false;
				}
				if(GUI.Button(new Rect(150, 90, 60, 35), " 方 形 "))
				{
					Chimney1.active = false;
					Chimney2.active = false;
					Chimney3.active = true;
					Chimney4.active = false;
				}
				// Lid variant of the square shape, shown with the same label as the column lid
				// button at x 210, y 40. Chimney4 is added to Chimney3.
				if(GUI.Button(new Rect(210, 90, 60, 35), " 有 盖 "))
				{
					Chimney1.active = false;
					Chimney2.active = false;
					Chimney3.active = true;
					Chimney4.active = true;
				}
				
				GUI.Box(new Rect(140, 145, 140, 165), " 烟 囱 样 式 ");
				// Labels in grid order are white stone, white brick, grey brick, bluestone, blue
				// brick and red brick, matching ChimneyTexture1 to ChimneyTexture6.
				if(GUI.Button(new Rect(150, 175, 55, 35), " 白 石 "))
				{
					// Hidden chimney parts are textured too. A shape chosen later therefore shows
					// the last material picked, whatever shape was active at the time.
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture1;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture1;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture1;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture1;
				}
				if(GUI.Button(new Rect(215, 175, 55, 35), " 白 砖 "))
				{
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture2;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture2;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture2;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture2;
				}
				if(GUI.Button(new Rect(150, 220, 55, 35), " 灰 砖 "))
				{
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture3;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture3;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture3;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture3;
				}
				if(GUI.Button(new Rect(215, 220, 55, 35), " 青 石 "))
				{
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture4;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture4;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture4;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture4;
				}
				if(GUI.Button(new Rect(150, 265, 55, 35), " 青 砖 "))
				{
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture5;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture5;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture5;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture5;
				}
				if(GUI.Button(new Rect(215, 265, 55, 35), " 红 砖 "))
				{
					Chimney1.renderer.materials[0].mainTexture = ChimneyTexture6;
					Chimney2.renderer.materials[0].mainTexture = ChimneyTexture6;
					Chimney3.renderer.materials[0].mainTexture = ChimneyTexture6;
					Chimney4.renderer.materials[0].mainTexture = ChimneyTexture6;
				}
				break;
				
			case submenu.Should:
				GUI.Box(new Rect(140, 15, 140, 115), " 护 栏 ");
				// The railing button hides the low wall and the low-wall button shows it. The
				// other railing parts are not changed.
				if(GUI.Button(new Rect(170, 40, 80, 35), " 栏 杆 "))
				{
					Railing2.active = false;
				}
				if(GUI.Button(new Rect(170, 85, 80, 35), " 矮 墙 "))
				{
					Railing2.active = true;
				}
				GUI.Box(new Rect(140, 145, 140, 165), " 护 栏 材 质 ");
				// Labels in grid order are red pine, log, blue brick, bluestone, red brick and
				// concrete, matching RailingTexture1 to RailingTexture6.
				if(GUI.Button(new Rect(150, 175, 55, 35), "红松木"))
				{
					// Each material button writes the same texture to seventeen objects: Railing1,
					// Railing3 and RailingCube1 to RailingCube15. Railing2 is not in this list.
					Railing1.renderer.materials[0].mainTexture = RailingTexture1;
					Railing3.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture1;		
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture1;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture1;
				}
				if(GUI.Button(new Rect(215, 175, 55, 35), " 原 木 "))
				{
					Railing1.renderer.materials[0].mainTexture = RailingTexture2;
					Railing3.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture2;		
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture2;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture2;
				}
				if(GUI.Button(new Rect(150, 220, 55, 35), " 青 砖 "))
				{
					Railing1.renderer.materials[0].mainTexture = RailingTexture3;
					Railing3.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture3;		
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture3;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture3;
				}
				if(GUI.Button(new Rect(215, 220, 55, 35), " 青 石 "))
				{
					Railing1.renderer.materials[0].mainTexture = RailingTexture4;
					Railing3.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture4;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture4;
				}
				if(GUI.Button(new Rect(150, 265, 55, 35), " 红 砖 "))
				{
					Railing1.renderer.materials[0].mainTexture = RailingTexture5;
					Railing3.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture5;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture5;
				}
				if(GUI.Button(new Rect(215, 265, 55, 35), "混凝土"))
				{
					Railing1.renderer.materials[0].mainTexture = RailingTexture6;
					Railing3.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube1.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube2.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube3.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube4.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube5.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube6.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube7.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube8.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube9.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube10.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube11.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube12.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube13.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube14.renderer.materials[0].mainTexture = RailingTexture6;
					RailingCube15.renderer.materials[0].mainTexture = RailingTexture6;
				}
				break;
				
			case submenu.Chest:
				GUI.Box(new Rect(140, 15, 140, 115), " 台 阶 ");
				// The fine button hides Step2 and the grand button shows it. Step1 and Step3 stay
				// visible either way.
				if(GUI.Button(new Rect(170, 40, 80, 35), " 精 致 "))
				{
					Step2.active = false;
				}
				if(GUI.Button(new Rect(170, 85, 80, 35), " 宏 伟 "))
				{
					Step2.active = true;
				}
				GUI.Box(new Rect(140, 145, 140, 165), " 台 阶 材 质 ");
				// Labels in grid order are white brick, white stone, blue brick, bluestone, red
				// brick and concrete, matching StepTexture1 to StepTexture6. The first two are in
				// the opposite order from the chimney grid.
				if(GUI.Button(new Rect(150, 175, 55, 35), " 白 砖 "))
				{
					// Step2 is textured even while hidden, so showing it later keeps the three
					// steps matched.
					Step1.renderer.materials[0].mainTexture = StepTexture1;
					Step2.renderer.materials[0].mainTexture = StepTexture1;
					Step3.renderer.materials[0].mainTexture = StepTexture1;
				}
				if(GUI.Button(new Rect(215, 175, 55, 35), " 白 石 "))
				{
					Step1.renderer.materials[0].mainTexture = StepTexture2;
					Step2.renderer.materials[0].mainTexture = StepTexture2;
					Step3.renderer.materials[0].mainTexture = StepTexture2;
				}
				if(GUI.Button(new Rect(150, 220, 55, 35), " 青 砖 "))
				{
					Step1.renderer.materials[0].mainTexture = StepTexture3;
					Step2.renderer.materials[0].mainTexture = StepTexture3;
					Step3.renderer.materials[0].mainTexture = StepTexture3;
				}
				if(GUI.Button(new Rect(215, 220, 55, 35), " 青 石 "))
				{
					Step1.renderer.materials[0].mainTexture = StepTexture4;
					Step2.renderer.materials[0].mainTexture = StepTexture4;
					Step3.renderer.materials[0].mainTexture = StepTexture4;
				}
				if(GUI.Button(new Rect(150, 265, 55, 35), " 红 砖 "))
				{
					Step1.renderer.materials[0].mainTexture = StepTexture5;
					Step2.renderer.materials[0].mainTexture = StepTexture5;
					Step3.renderer.materials[0].mainTexture = StepTexture5;
				}
				if(GUI.Button(new Rect(215, 265, 55, 35), "混凝土"))
				{
					Step1.renderer.materials[0].mainTexture = StepTexture6;
					Step2.renderer.materials[0].mainTexture = StepTexture6;
					Step3.renderer.materials[0].mainTexture = StepTexture6;
				}
				break;				
			}
		}
	}
}
