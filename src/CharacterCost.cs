using UnityEngine;
 
/// <summary>
/// Holds which bottom-bar page is shown. ChangeBody, ChangeArmor and ChangeWeapon read selected in
/// every OnGUI call.
/// </summary>
public class CharacterCost : MonoBehaviour
{
 
    public GUISkin mySkin;
    public GUISkin mySkin2;
    public Texture2D BranovanLogo;
 
    public enum selections { Body, Armor, Weapon };
    public selections selected;
 
    // Use this for initialization
    void Start()
    {
        selected = selections.Body;
    }
 
    // Update is called once per frame
    void Update()
    {
 
    }
 
    public void OnGUI()
    {
        GUI.skin = mySkin;
        GUI.DrawTexture(new Rect((Screen.width - 205), (Screen.height - 130), (200), (110)), BranovanLogo);
        GUI.Box(new Rect(Screen.width - 195, Screen.height - 30, 185, 25), "我的建筑世界");
        GUI.skin = mySkin2;
        //The buttons on the bottom
        if (GUI.Button(new Rect(200, Screen.height - 85, 180, 80), "建筑"))
        {
            selected = selections.Body;
        }
 
        if (GUI.Button(new Rect(395, Screen.height - 85, 180, 80), "装饰"))
        {
            selected = selections.Armor;
        }
 
        if (GUI.Button(new Rect(5, Screen.height - 85, 180, 80), "收起"))
        {
            selected = selections.Weapon;
        }
 
        //Quit button click
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
