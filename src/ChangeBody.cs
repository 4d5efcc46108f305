/*
 * Draws the building-editor panel with Unity's immediate-mode GUI, but only while the shared
 * CharacterCost component has its Body page selected. Three tab buttons set submenuSelected, which
 * is kept between OnGUI calls, and the switch then draws only the matching sub-panel: scene and
 * weather, outer wall, or roof. Each button in a sub-panel acts on the scene directly, either by
 * turning a set of GameObjects on and off or by swapping the main texture of a renderer's first
 * material. Start must run before the first OnGUI, because it fetches cost and sets the default
 * choices.
 */
using UnityEngine;
 
public class ChangeBody : MonoBehaviour {
 
    /// <summary>
    /// Found once in Start on this same GameObject and read on every OnGUI call; without a
    /// CharacterCost here it stays null and the first check in OnGUI throws.
    /// </summary>
    private CharacterCost cost;
 
    public GameObject maleBody;
    public GameObject femaleBody;
 
    public Color[] bodyColors;
    public Texture2D[] MaleHeadTexture;
    public Texture2D[] FemaleHeadTexture;
 
    //以下为submenu中的二级模块
    public GameObject Sky1;
    public GameObject Sky2;
    public GameObject Sky3;
    public GameObject Sky4;
 
    /// <summary>
    /// Wall1 and Wall2 are alternative wall structures, and only one is shown at a time; every
    /// WallTexture button assigns the same texture to both, so switching structure keeps the chosen
    /// surface.
    /// </summary>
    public GameObject Wall1;
    public GameObject Wall2;
    public Texture2D WallTexture1;
    public Texture2D WallTexture2;
    public Texture2D WallTexture3;
    public Texture2D WallTexture4;
    public Texture2D WallTexture5;
    public Texture2D WallTexture6;
    public Texture2D WallTexture7;
    public Texture2D WallTexture8;

    /// <summary>
    /// Roof pieces in numbered pairs; Top11 stays shown for every roof shape, and the shape buttons
    /// add at most one of the pairs 21/22, 31/32 or 41/42.
    /// </summary>
    public GameObject Top11;
    public GameObject Top12;
    public GameObject Top21;
    public GameObject Top22;
    public GameObject Top31;
    public GameObject Top32;
    public GameObject Top41;
    public GameObject Top42;
    public Texture2D TopTexture1;
    public Texture2D TopTexture2;
    public Texture2D TopTexture3;
    public Texture2D TopTexture4;
    public Texture2D TopTexture5;
    public Texture2D TopTexture6;
 
    /// <summary>
    /// Gender opens the scene panel, Face the outer-wall panel and Hair the roof panel; the values
    /// are only compared in the switch.
    /// </summary>
    enum submenu {Gender=0, Face, Hair};
    submenu submenuSelected;        //调用submenu选择
 
    public Texture2D[] EyeTextures;

    //以下为头发等选项
    public GameObject[] Hair;
    public GameObject[] FacialHair;
    public Color[] HairColor;

    public GUISkin mySkin;
    public GUISkin mySkin2;
    // Use this for initialization
    
	void Start () {
        cost = GetComponent<CharacterCost>();
        // Opens on the scene panel; maleBody and femaleBody act as the two scene choices, and the
        // first is shown.
        submenuSelected = submenu.Gender;

        maleBody.active = true;
        femaleBody.active = false;
 
        // Hides every entry and then shows index 0, so exactly one facial-hair object starts
        // visible; an empty array throws at index 0.
        foreach (GameObject facial in FacialHair)
        {
            facial.active = false;
        }
        FacialHair[0].active = true;

        // Same pattern as FacialHair: one visible piece, and Hair must hold at least one element.
        foreach (GameObject hairPiece in Hair)
        {
            hairPiece.active = false;
        }
        Hair[0].active = true;
    }
    void Update()
    {
 
    }
    void OnGUI()
    {
 
        // OnGUI can run several times per frame for layout, repaint and input events, while
        // GUI.Button returns true only on the event that completes a click, so each action fires
        // once per click.
        if (cost.selected == CharacterCost.selections.Body)
        {
            // The box is big behind the buttons, but smaller and squished to custom size
            GUI.skin = mySkin;
            // Boxes use mySkin and the three tab buttons use mySkin2; the skin is set back to
            // mySkin before the sub-panel so its boxes and buttons share one style.
            GUI.Box(new Rect((10), (15), (120), (255)), " 建 筑 ");
            GUI.skin = mySkin2;
            // Tab buttons are 70 high at y 40, 115 and 190, leaving 5-pixel gaps inside a box that
            // spans y 15 to 270.
            if (GUI.Button(new Rect((20), (40), (100), (70)), " 场 景 "))
            {
                submenuSelected = submenu.Gender;
            }
            if (GUI.Button(new Rect((20), (115), (100), (70)), " 外 墙 "))
            {
                submenuSelected = submenu.Face;
            }
            if (GUI.Button(new Rect((20), (190), (100), (70)), " 屋 顶 "))
            {
                submenuSelected = submenu.Hair;
            }
            GUI.skin = mySkin;
            switch (submenuSelected)
            {
                case submenu.Gender:

                    GUI.Box(new Rect(140, 15, 140, 115), " 场 景 ");
 
                    // The two scene buttons show one of maleBody or femaleBody and hide the other,
                    // so they swap the whole scene object.
                    if (GUI.Button(new Rect((170), (40), (80), (35)), " 乡 村 "))
                    {
                        maleBody.active = true;
                        femaleBody.active = false;
 
                    }
 
                    if (GUI.Button(new Rect((170), (85), (80), (35)), " 社 区 "))
                    {
                        maleBody.active = false;
                        femaleBody.active = true;
 
                    }
 
                    GUI.Box(new Rect(140, 145, 140, 120), " 天 气 ");
 
                    // The weather buttons form a 2-by-2 grid with columns at x 150 and 215 (55
                    // wide plus a 10 gap) and rows at 175 and 220; each shows one Sky object and
                    // hides the other three. Start sets no sky, so the first visible sky depends
                    // on how the scene was saved.
                    if (GUI.Button(new Rect((150), (175), (55), (35)), " 晴 天 "))
                    {
                        Sky1.active = true;
                        Sky2.active = false;
                        Sky3.active = false;
                        Sky4.active = false;
                    }
 
                    if (GUI.Button(new Rect((215), (175), (55), (35)), " 多 云 "))
                    {
                        Sky1.active = false;
                        Sky2.active = true;
                        Sky3.active = false;
                        Sky4.active = false;
                    }
 
                    if (GUI.Button(new Rect((150), (220), (55), (35)), " 夕 阳 "))
                    {
                        Sky1.active = false;
                        Sky2.active = false;
                        Sky3.active = true;
                        Sky4.active = false;
 
                    }
 
                    if (GUI.Button(new Rect((215), (220), (55), (35)), " 阴 天 "))
                    {
                        Sky1.active = false;
                        Sky2.active = false;
                        Sky3.active = false;
                        Sky4.active = true;
                    }
 
                    break;
 
                case submenu.Face:
                    GUI.Box(new Rect(140, 15, 140, 115), " 外 墙 ");
 
                    // Switches the visible wall structure and leaves its texture as it is, since
                    // both structures already carry the last chosen texture.
                    if (GUI.Button(new Rect((170), (40), (80), (35)), " 层 次 "))
                    {
                        Wall1.active = true;
                        Wall2.active = false;
 
                    }
 
                    if (GUI.Button(new Rect((170), (85), (80), (35)), " 板 质 "))
                    {
                        Wall1.active = false;
                        Wall2.active = true;
 
                    }
                    GUI.Box(new Rect(140, 145, 140, 210), " 墙 壁 外 层 ");
 
                    // Eight surface buttons share the 2-column grid and add rows at 265 and 310,
                    // which is why this box is 210 high instead of 120.
                    if (GUI.Button(new Rect((150), (175), (55), (35)), "红松木"))
                    {
                        // Reading renderer.materials gives per-renderer material instances in
                        // Unity, so the texture change stays on this wall and does not alter the
                        // shared material asset.
                        Wall1.renderer.materials[0].mainTexture = WallTexture1;
                        Wall2.renderer.materials[0].mainTexture = WallTexture1;
                    }
 
                    if (GUI.Button(new Rect((215), (175), (55), (35)), " 原 木 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture2;
                        Wall2.renderer.materials[0].mainTexture = WallTexture2;
                    }
 
                    if (GUI.Button(new Rect((150), (220), (55), (35)), " 青 石 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture3;
                        Wall2.renderer.materials[0].mainTexture = WallTexture3;
                    }
 
                    if (GUI.Button(new Rect((215), (220), (55), (35)), " 青 砖 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture4;
                        Wall2.renderer.materials[0].mainTexture = WallTexture4;
                    }
 
                    if (GUI.Button(new Rect((150), (265), (55), (35)), " 白 石 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture5;
                        Wall2.renderer.materials[0].mainTexture = WallTexture5;
                    }
 
                    if (GUI.Button(new Rect((215), (265), (55), (35)), " 白 砖 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture6;
                        Wall2.renderer.materials[0].mainTexture = WallTexture6;
                    }
 
                    if (GUI.Button(new Rect((150), (310), (55), (35)), " 红 砖 "))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture7;
                        Wall2.renderer.materials[0].mainTexture = WallTexture7;
                    }
 
                    if (GUI.Button(new Rect((215), (310), (55), (35)), "混凝土"))
                    {
                        Wall1.renderer.materials[0].mainTexture = WallTexture8;
                        Wall2.renderer.materials[0].mainTexture = WallTexture8;
                    }
 
                    break;
 
                case submenu.Hair:
                    GUI.Box(new Rect(140, 15, 140, 115), " 屋 顶 ");
 
                    // Roof shape: every button keeps Top11 shown, and then shows only the pair
                    // that belongs to the shape (none for this one, 21/22 for the flat roof, 31/32
                    // for trapezoid, 41/42 for flying eaves) and hides the rest.
                    if (GUI.Button(new Rect((150), (40), (55), (35)), "三角檐"))
                    {
                        Top11.active = true;
                        Top11.active = true;
                        Top21.active = false;
                        Top22.active = false;
                        Top31.active = false;
                        Top32.active = false;
                        Top41.active = false;
                        Top42.active = false;
                    }
 
                    if (GUI.Button(new Rect((215), (40), (55), (35)), "平顶檐"))
                    {
                        Top11.active = true;
                        Top11.active = true;
                        Top21.active = true;
                        Top22.active = true;
                        Top31.active = false;
                        Top32.active = false;
                        Top41.active = false;
                        Top42.active = false;
                    }
 
                    if (GUI.Button(new Rect((150), (90), (55), (35)), "梯形檐"))
                    {
                        Top11.active = true;
                        Top11.active = true;
                        Top21.active = false;
                        Top22.active = false;
                        Top31.active = true;
                        Top32.active = true;
                        Top41.active = false;
                        Top42.active = false;
                    }
 
                    if (GUI.Button(new Rect((215), (90), (55), (35)), "飞角檐"))
                    {
                        Top11.active = true;
                        Top11.active = true;
                        Top21.active = false;
                        Top22.active = false;
                        Top31.active = false;
                        Top32.active = false;
                        Top41.active = true;
                        Top42.active = true;
                    }
 
                    GUI.Box(new Rect(140, 145, 140, 165), " 屋 顶 样 式 ");
 
                    // The roof surface buttons change only Top11's first material; the extra
                    // pieces shown by the shape buttons keep their own textures.
                    if (GUI.Button(new Rect((150), (175), (55), (35)), "红松木"))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture1;
                    }
 
                    if (GUI.Button(new Rect((215), (175), (55), (35)), " 原 木 "))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture2;
                    }
 
                    if (GUI.Button(new Rect((150), (220), (55), (35)), " 红 瓦 "))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture3;
                    }
 
                    if (GUI.Button(new Rect((215), (220), (55), (35)), " 黄 瓦 "))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture4;
                    }
                    
                    if (GUI.Button(new Rect((150), (265), (55), (35)), "细红瓦"))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture5;
                    }
 
                    if (GUI.Button(new Rect((215), (265), (55), (35)), " 铝 板 "))
                    {
                        Top11.renderer.materials[0].mainTexture = TopTexture6;
                    }
 
                    break;
            }
        }
 
 
        //Quit button click
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The Escape check runs on every OnGUI call whatever page is selected;
            // Application.Quit has no effect when the game runs in the editor.
            Application.Quit();
        }
    }
}
