using UnityEngine;
 
/// <summary>
/// Draws the weapon page while the CharacterCost page is Weapon. A chosen weapon is rebuilt as new
/// SkinnedMeshRenderers under this object, with bones looked up by name in this object's hierarchy.
/// </summary>
public class ChangeWeapon : MonoBehaviour {
 
    private CharacterCost cost;
 
 
    public GUISkin mySkin;
    public GUISkin mySkin2;
    private enum submenu {Right1h, Left1h, Large2h, Shields, Bows, Cross1h, Cross2h};
    private submenu submenuSelected;
 
    //Weapons for the right hand
    private string RhandName;
    public GameObject[] RhandWeapons;
    private GameObject RhInst;
 
    //Weapons for the left hand
    private string LhandName;
    public GameObject[] LhandWeapons;
    private GameObject LhInst;
 
    //Weapons for the back, two hand weapons
    private string LargeName;
    public GameObject[] LargeWeapons;
    private GameObject LargeInst;
 
    //Weapons for the left hand, and shields
    private string ShieldName;
    public GameObject[] ShieldWeapons;
    public GameObject ShieldInst;
 
    // Use this for initialization
	void Start () {
        // OnGUI dereferences cost every call, so a missing CharacterCost throws there.
        cost = GetComponent<CharacterCost>();
        submenuSelected = submenu.Right1h;
 
    }
 
    // Update is called once per frame
    void Update()
    {
 
    }
 
 
    void OnGUI()
    {
 
        //Weapon page selected
        if (cost.selected == CharacterCost.selections.Weapon)
        {
            GUI.skin = mySkin;
            GUI.Box(new Rect(5, 15, 80, 295), "Weapons");
            //Buttons for the left side
            if (GUI.Button(new Rect(10, 40, 70, 25), "1h"))
            {
                submenuSelected = submenu.Right1h;
            }
            if (GUI.Button(new Rect(10, 70, 70, 25), "off h"))
            {
                submenuSelected = submenu.Left1h;
            }
            if (GUI.Button(new Rect(10, 100, 70, 25), "Shields"))
            {
                submenuSelected = submenu.Shields;
            }
            if (GUI.Button(new Rect(10, 130, 70, 25), "2h"))
            {
             
                submenuSelected = submenu.Large2h;
            }
            GUI.skin = mySkin;
            if (submenuSelected == submenu.Right1h)
            {
                // The box ends at y 205, so five rows of three buttons fit, indices 0 to 14. Later
                // entries draw below its edge.
                GUI.Box(new Rect(90, 15, 95, 190), "1h");
                //Makes the buttons for the right hand weapons
                for (int i = 0; i < RhandWeapons.Length; i++)
                {
                    //Makes the button box xpos
                    int xpos = ((i % 3) * 30) + 95;
                    //Makes the button box ypos
                    int ypos = (Mathf.Abs((i / 3)) * 30) + 40;
                    //Makes a button in the box made
                    if (GUI.Button(new Rect(xpos, ypos, 25, 25), i.ToString()))
                    {
                        Destroy(RhInst);
                        //this is what will run when the button is clicked
                        RhandName = RhandWeapons[i].name;
                        // A prefab with the same name as the array entry must exist under a
                        // Resources/Weapons folder. If none exists, Load returns null and
                        // Instantiate throws.
                        RhInst = (GameObject)Instantiate(Resources.Load("Weapons/" + RhandName));
                        // Destroy is deferred until the end of the frame, so AddRhWeapons can
                        // still read the instance's renderers in this call.
                        Destroy(RhInst);
                        AddRhWeapons();
                    }
                }
            }
            if (submenuSelected == submenu.Left1h)
            {
                GUI.Box(new Rect(90, 15, 95, 190), "off");
 
                //Makes the buttons for the left hand weapons
                for (int i = 0; i < LhandWeapons.Length; i++)
                {
                    // Buttons go three per row, 30 pixels apart. For example, index 4 gives x =
                    // 1*30 + 95 = 125 and y = 1*30 + 40 = 70.
                    int xpos = ((i % 3) * 30) + 95;
                    int ypos = (Mathf.Abs((i / 3)) * 30) + 40;
                    if (GUI.Button(new Rect(xpos, ypos, 25, 25), i.ToString()))
                    {
                        Destroy(LhInst);
                        LhandName = LhandWeapons[i].name;
                        LhInst = (GameObject)Instantiate(Resources.Load("Weapons/" + LhandName));
                        Destroy(LhInst);
                        AddLhWeapons();
                    }
                }
            }
 
 
            if (submenuSelected == submenu.Large2h)
            {
                GUI.Box(new Rect(90, 15, 95, 190), "Large");
 
                //Makes the buttons for the two hand weapons
                for (int i = 0; i < LargeWeapons.Length; i++)
                {
                    //Makes the button box xpos
                    int xpos = ((i % 3) * 30) + 95;
                    //Makes the button box ypos
                    int ypos = (Mathf.Abs((i / 3)) * 30) + 40;
                    //Makes a button in the box made
                    if (GUI.Button(new Rect(xpos, ypos, 25, 25), i.ToString()))
                    {
                        Destroy(RhInst);
                        //this is what will run when the button is clicked
                        RhandName = LargeWeapons[i].name;
                        RhInst = (GameObject)Instantiate(Resources.Load("Weapons/" + RhandName));
                        Destroy(RhInst);
                        AddRhWeapons();
                    }
                }
            }
 
            if (submenuSelected == submenu.Shields)
            {
                GUI.Box(new Rect(90, 15, 95, 190), "1h");
                //Makes the buttons for the shields
                for (int i = 0; i < ShieldWeapons.Length; i++)
                {
                    //Makes the button box xpos
                    int xpos = ((i % 3) * 30) + 95;
                    //Makes the button box ypos
                    int ypos = (Mathf.Abs((i / 3)) * 30) + 40;
                    //Makes a button in the box made
                    if (GUI.Button(new Rect(xpos, ypos, 25, 25), i.ToString()))
                    {
                        Destroy(ShieldInst);
                        //this is what will run when the button is clicked
                        ShieldName = ShieldWeapons[i].name;
                        ShieldInst = (GameObject)Instantiate(Resources.Load("Weapons/" + ShieldName));
                        Destroy(ShieldInst);
                        AddShieldWeapons();
                    }
                }
 
            }
 
 
 
        }
 
 
 
        //Quit button click
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
 
 
    }
 
 
    //This runs when a new weapon needs to be added to system
    void AddRhWeapons()
    {
        // Only active renderers are returned. Every part is built under one new child of this object,
        // which RhInst then holds, so destroying RhInst removes the whole weapon.
        SkinnedMeshRenderer[] allChildren = RhInst.GetComponentsInChildren<SkinnedMeshRenderer>();
        RhInst = new GameObject(RhandName);
        RhInst.transform.parent = transform;
        foreach (SkinnedMeshRenderer child in allChildren)
        {
            ProcessBonedObjectR(child);
        }
    }
 
    void AddLhWeapons()
    {
        SkinnedMeshRenderer[] allChildren = LhInst.GetComponentsInChildren<SkinnedMeshRenderer>();
        LhInst = new GameObject(LhandName);
        LhInst.transform.parent = transform;
        foreach (SkinnedMeshRenderer child in allChildren)
        {
            ProcessBonedObjectL(child);
        }
    }
 
    void AddLargeWeapons()
    {
        SkinnedMeshRenderer[] allChildren = LargeInst.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer child in allChildren)
        {
            ProcessBonedObjectLarge(child);
        }
    }
 
    void AddShieldWeapons()
    {
        SkinnedMeshRenderer[] allChildren = ShieldInst.GetComponentsInChildren<SkinnedMeshRenderer>();
        ShieldInst = new GameObject(ShieldName);
        ShieldInst.transform.parent = transform;
        foreach (SkinnedMeshRenderer child in allChildren)
        {
            ProcessBonedObjectShield(child);
        }
    }
 
 
    void ProcessBonedObjectR(SkinnedMeshRenderer ThisRenderer)
    {
        // A new child of RhInst carries this part. The loaded copy only supplies the mesh,
        // materials and bone names.
        GameObject part = new GameObject(ThisRenderer.gameObject.name);
        part.transform.parent = RhInst.transform;
 
        SkinnedMeshRenderer NewRenderer = part.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
        // Bones are resolved in the source's order because the mesh's bone weights index this
        // array by position. A bone name not found under this transform leaves a null entry.
        Transform[] NewBones = new Transform[ThisRenderer.bones.Length];
 
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
        {
            NewBones[i] = FindChildByName(ThisRenderer.bones[i].name, transform);
        }
        NewRenderer.bones = NewBones;
        NewRenderer.sharedMesh = ThisRenderer.sharedMesh;
        // Reading materials from the source returns copies, so the new renderer does not share
        // material instances with the loaded copy.
        NewRenderer.materials = ThisRenderer.materials;
    }
 
 
    void ProcessBonedObjectL(SkinnedMeshRenderer ThisRenderer)
    {
        GameObject part = new GameObject(ThisRenderer.gameObject.name);
        part.transform.parent = LhInst.transform;
 
        SkinnedMeshRenderer NewRenderer = part.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
        Transform[] NewBones = new Transform[ThisRenderer.bones.Length];
 
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
        {
            NewBones[i] = FindChildByName(ThisRenderer.bones[i].name, transform);
 
        }
        NewRenderer.bones = NewBones;
        NewRenderer.sharedMesh = ThisRenderer.sharedMesh;
        NewRenderer.materials = ThisRenderer.materials;
    }
 
 
    void ProcessBonedObjectLarge(SkinnedMeshRenderer ThisRenderer)
    {
        LargeInst = new GameObject(ThisRenderer.gameObject.name);
        LargeInst.transform.parent = transform;
 
        SkinnedMeshRenderer NewRenderer = LargeInst.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
        Transform[] NewBones = new Transform[ThisRenderer.bones.Length];
 
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
        {
            NewBones[i] = FindChildByName(ThisRenderer.bones[i].name, transform);
 
        }
        NewRenderer.bones = NewBones;
        NewRenderer.sharedMesh = ThisRenderer.sharedMesh;
        NewRenderer.materials = ThisRenderer.materials;
    }
 
    void ProcessBonedObjectShield(SkinnedMeshRenderer ThisRenderer)
    {
        GameObject part = new GameObject(ThisRenderer.gameObject.name);
        part.transform.parent = ShieldInst.transform;
 
        SkinnedMeshRenderer NewRenderer = part.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
        Transform[] NewBones = new Transform[ThisRenderer.bones.Length];
 
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
        {
            NewBones[i] = FindChildByName(ThisRenderer.bones[i].name, transform);
 
        }
        NewRenderer.bones = NewBones;
        NewRenderer.sharedMesh = ThisRenderer.sharedMesh;
        NewRenderer.materials = ThisRenderer.materials;
    }
 
    /// <summary>
    /// Depth-first search by exact name, starting with ThisGObj itself. The first match in
    /// hierarchy order wins, so duplicate bone names resolve to the earliest one. Returns null when
    /// nothing matches.
    /// </summary>
    private Transform FindChildByName(string ThisName, Transform ThisGObj)
    {
        Transform ReturnObj;
        if (ThisGObj.name == ThisName)
            return ThisGObj;
 
        foreach (Transform child in ThisGObj)
        {
            ReturnObj = FindChildByName(ThisName, child);
            // Unity's bool conversion treats destroyed objects as false as well as null ones.
            if (ReturnObj)
                return ReturnObj;
        }
 
        return null;
    }
}
