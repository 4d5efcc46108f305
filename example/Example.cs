// The host's part, which Unity plays in the real program: it builds a placeholder scene (blank objects,
// textures, bones and weapon prefabs), attaches the four scripts to one character, calls Start, then runs
// one frame for each input line (`click X Y` or `key NAME`) and prints what was drawn and what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Example
{
    /// <summary>
    /// The root that the four scripts are attached to. Tests reach the scripts' components and the
    /// built weapons through it.
    /// </summary>
    public readonly GameObject character = new GameObject("Character");
    /// <summary>The character's bones: Hips, Spine, RightHand, LeftHand.</summary>
    public readonly Transform[] bones;
    /// <summary>
    /// Roots whose hierarchies SceneLines reports: the character and each object that SceneObject
    /// makes. Weapon prefabs are never added, so they never appear in the printed diff.
    /// </summary>
    readonly List<GameObject> scene = new List<GameObject>();
    /// <summary>
    /// Call invokes methods in this order: CharacterCost, ChangeBody, ChangeArmor, ChangeWeapon.
    /// Only the first three get their fields filled by Placeholder.
    /// </summary>
    readonly MonoBehaviour[] scripts;
    /// <summary>
    /// The scene lines from the previous frame, keyed by hierarchy path. Frame compares the new
    /// lines against them and then replaces them.
    /// </summary>
    Dictionary<string, string> sceneLines;

    public static void Main()
    {
        Example example = new Example();
        string line;
        // Runs until input ends or a frame reports that Application.Quit was called.
        while ((line = Console.ReadLine()) != null)
        {
            if (example.Frame(line))
                return;
        }
    }

    public Example()
    {
        // Screen size is fixed so that every GUI position derived from Screen is the same on each
        // run, and recorded click points keep hitting the same buttons.
        Screen.width = 1024;
        Screen.height = 768;
        // Reset here because quitCalled is static and can still be set by an earlier Example in
        // the same process.
        Application.quitCalled = false;
        scene.Add(character);
        bones = AddBones(character.transform);
        scripts = new[] { typeof(CharacterCost), typeof(ChangeBody), typeof(ChangeArmor), typeof(ChangeWeapon) }
            .Select(type => (MonoBehaviour)character.AddComponent(type)).ToArray();
        // ChangeWeapon is skipped because its four arrays are filled with registered prefabs
        // below, not with empty arrays.
        foreach (MonoBehaviour script in scripts.Take(3))
        {
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                object placeholder = Placeholder(field);
                // A field whose type Placeholder does not handle keeps the value the script gave
                // it.
                if (placeholder != null)
                    field.SetValue(script, placeholder);
            }
        }
        ChangeWeapon weapon = character.GetComponent<ChangeWeapon>();
        weapon.RhandWeapons = new[] { Prefab("RhandWeapon0"), Prefab("RhandWeapon1") };
        weapon.LhandWeapons = new[] { Prefab("LhandWeapon0"), Prefab("LhandWeapon1") };
        weapon.ShieldWeapons = new[] { Prefab("Shield0"), Prefab("Shield1") };
        weapon.LargeWeapons = new[] { Prefab("LargeWeapon0"), Prefab("LargeWeapon1") };

        // Start runs once on all four scripts before the first snapshot, so the first printout
        // shows the state Start left.
        Call("Start");
        sceneLines = SceneLines();
        foreach (string line in sceneLines.Values)
            Console.WriteLine(line);
    }

    /// <summary>Runs one frame for an input line; returns whether Application.Quit was called.</summary>
    public bool Frame(string line)
    {
        // For example, "click 177 192" sets GUI.click to (177, 192) and "key Escape" sets
        // Input.keyDown. Any other line, including an unknown key name, is reported and runs no
        // frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
            GUI.click = (x, y);
        else if (words.Length == 2 && words[0] == "key" && Enum.IsDefined(typeof(KeyCode), words[1]))
            Input.keyDown = Enum.Parse<KeyCode>(words[1]);
        else
        {
            Console.WriteLine("cannot read: " + line);
            return false;
        }
        // The first pass takes the input, the second draws.
        Call("OnGUI");
        // Clearing click keeps the second pass from firing a button the first pass already took.
        // Clearing drawn means only the second pass's drawing is printed.
        GUI.click = null;
        GUI.drawn.Clear();
        Call("OnGUI");
        // The key stays set through both passes, so GetKeyDown sees it in each, and is then
        // cleared so it lasts one frame.
        Input.keyDown = null;
        // Destroy only queues objects, so anything destroyed during OnGUI is detached here, after
        // drawing and before the new snapshot.
        UnityEngine.Object.DestroyPending();

        foreach (var (kind, label, position) in GUI.drawn)
            Console.WriteLine($"{kind} \"{label}\" {position}");
        Dictionary<string, string> now = SceneLines();
        // A path is printed as changed when it is new or its line differs. Paths that vanished,
        // such as a destroyed weapon detached from the character, are printed as removed.
        foreach (var pair in now.Where(pair => !sceneLines.TryGetValue(pair.Key, out string before) || before != pair.Value))
            Console.WriteLine("changed: " + pair.Value);
        foreach (string path in sceneLines.Keys.Except(now.Keys))
            Console.WriteLine("removed: " + path);
        sceneLines = now;
        if (Application.quitCalled)
            Console.WriteLine("Application.Quit");
        return Application.quitCalled;
    }

    /// <summary>Calls the method on each script as the engine does: an exception is printed and the run goes on.</summary>
    void Call(string method)
    {
        foreach (MonoBehaviour script in scripts)
        {
            try
            {
                // GetMethod also finds non-public Start and OnGUI. A script without the method is
                // skipped by the null-conditional.
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps the script's exception, so the inner exception's type and
                // message are printed and the remaining scripts still run.
                Console.WriteLine($"{script.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }
    }

    object Placeholder(FieldInfo field)
    {
        // A GameObject field becomes a scene object with the field's name. A GameObject[] field
        // named X gets two objects, X0 and X1.
        if (field.FieldType == typeof(GameObject))
            return SceneObject(field.Name);
        if (field.FieldType == typeof(GameObject[]))
            return new[] { SceneObject(field.Name + 0), SceneObject(field.Name + 1) };
        // Arrays of any other element type are given an empty array of that type.
        if (field.FieldType.IsArray)
            return Array.CreateInstance(field.FieldType.GetElementType(), 0);
        if (field.FieldType == typeof(Texture2D))
            return new Texture2D { name = field.Name };
        if (field.FieldType == typeof(GUISkin))
            return new GUISkin { name = field.Name };
        return null;
    }

    /// <summary>
    /// Each scene object gets a Renderer with one Material, so AddLines can report its texture and
    /// tests can read materials[0].
    /// </summary>
    GameObject SceneObject(string name)
    {
        GameObject sceneObject = new GameObject(name);
        ((Renderer)sceneObject.AddComponent(typeof(Renderer))).materials = new[] { new Material() };
        scene.Add(sceneObject);
        return sceneObject;
    }

    /// <summary>A weapon prefab, registered as Weapons/NAME: its own bones and one skinned child bound to them.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        SkinnedMeshRenderer renderer = (SkinnedMeshRenderer)Child(name + "Mesh", prefab.transform).gameObject.AddComponent(typeof(SkinnedMeshRenderer));
        // The prefab gets its own Hips, Spine, RightHand and LeftHand, with the same names as the
        // character's, and the mesh is bound to those copies.
        renderer.bones = AddBones(prefab.transform);
        renderer.sharedMesh = new Mesh();
        renderer.materials = new[] { new Material() };
        // Registering under "Weapons/" plus the name lets Resources.Load find the prefab by that
        // path.
        Resources.assets["Weapons/" + name] = prefab;
        return prefab;
    }

    static Transform[] AddBones(Transform parent)
    {
        Transform hips = Child("Hips", parent);
        Transform spine = Child("Spine", hips);
        // Both hands hang under Spine. The returned order is Hips, Spine, RightHand, LeftHand.
        return new[] { hips, spine, Child("RightHand", spine), Child("LeftHand", spine) };
    }

    public static Transform Child(string name, Transform parent)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent;
        return child;
    }

    /// <summary>
    /// Writes one line per object in every registered hierarchy. A later root with the same path
    /// overwrites the earlier line.
    /// </summary>
    Dictionary<string, string> SceneLines()
    {
        Dictionary<string, string> lines = new Dictionary<string, string>();
        foreach (GameObject root in scene)
            AddLines(root.transform, lines);
        return lines;
    }

    static void AddLines(Transform transform, Dictionary<string, string> lines)
    {
        GameObject gameObject = transform.gameObject;
        string path = Path(transform);
        // For example "Character/Hips on", or "Wall1 on texture none" for a scene object whose
        // material has no texture yet.
        string line = path + (gameObject.active ? " on" : " off");
        if (gameObject.renderer != null)
            line += " texture " + (gameObject.renderer.materials[0].mainTexture?.name ?? "none");
        // Skinned renderers also list their bone paths, with "none" for empty slots, which shows
        // whose bones a built weapon is bound to.
        if (gameObject.renderer is SkinnedMeshRenderer skinned)
            line += " bones " + string.Join(", ", skinned.bones.Select(bone => bone == null ? "none" : Path(bone)));
        lines[path] = line;
        foreach (Transform child in transform)
            AddLines(child, lines);
    }

    /// <summary>
    /// For example, RightHand under Spine under Hips under Character gives
    /// "Character/Hips/Spine/RightHand".
    /// </summary>
    public static string Path(Transform transform) =>
        transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;
}
