using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the scene would hold and the scripts walk, made in code: a root whose first child is
/// the panel with children 0 to 16, the row prefab, the twelve input fields and the scripts. The video list
/// is at 3 (edit panel 4, clicks 13, installs 16), the image list at 10 (edit panel 11, clicks 14, installs 15).
/// </summary>
public class Scene
{
    public const int VideoList = 3, ImageList = 10;

    public readonly GameObject Root = new GameObject("Canvas");
    public readonly Transform Panel;
    public readonly GameObject Row = new GameObject("Row");
    public readonly DataInsert Insert;
    public readonly DataRetrieveForImages Images;
    public readonly InputField[] VideoFields, ImageFields;
    public readonly DataEditButton VideoButtons;
    public readonly DataEditButton1Images ImageButtons;

    public Scene()
    {
        Panel = Add(Root.transform);
        Add(Panel, 17);
        foreach (int list in new[] { VideoList, ImageList }) Add(Panel.GetChild(list));
        // Edit panels: the seven fields at 0/0/0/2/k/0; clicks and installs panels: the count at 1/0.
        foreach (int edit in new[] { 4, 11 }) Fields(Add(Add(Add(Panel.GetChild(edit)))));
        foreach (int count in new[] { 13, 14, 15, 16 }) Add(Add(Panel.GetChild(count), 2)).gameObject.AddComponent<Text>();
        foreach (int hidden in new[] { 4, 11, 13, 14, 15, 16 }) Panel.GetChild(hidden).gameObject.SetActive(false);

        // Row prefab: its child 0 holds the buttons (edit, delete, clicks, installs) at 0 and the seven slots at 2.
        Transform item = Add(Row.transform);
        Fields(item);
        for (int b = 0; b < 4; b++) Add(item.GetChild(0)).gameObject.AddComponent<Button>();

        Insert = Root.AddComponent<DataInsert>();
        VideoFields = new[] { Insert.i1 = Field(), Insert.i2 = Field(), Insert.i3 = Field(), Insert.i4 = Field(), Insert.i9 = Field(), Insert.i10 = Field() };
        ImageFields = new[] { Insert.i5 = Field(), Insert.i6 = Field(), Insert.i7 = Field(), Insert.i8 = Field(), Insert.i11 = Field(), Insert.i12 = Field() };
        Images = Root.AddComponent<DataRetrieveForImages>();
        Images.Obj = Row;
        Images.Content = Panel.GetChild(ImageList).GetChild(0).gameObject;
        VideoButtons = Root.AddComponent<DataEditButton>();
        ImageButtons = Root.AddComponent<DataEditButton1Images>();
    }

    /// <summary>Types an ad, given as Name|Description|URL|Enable|AppURL|AppBundle, into six input fields.</summary>
    public static void Type(InputField[] fields, string ad)
    {
        string[] values = ad.Split('|');
        for (int i = 0; i < fields.Length; i++) fields[i].text = values[i];
    }

    /// <summary>Calls a script's Start as Unity does, running it as a coroutine when it is one.</summary>
    public static void Start(MonoBehaviour script)
    {
        MethodInfo start = script.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (start.Invoke(script, null) is IEnumerator routine) script.StartCoroutine(routine);
    }

    /// <summary>Row i of a list's content.</summary>
    public Transform RowOf(int list, int i) { return Panel.GetChild(list).GetChild(0).GetChild(i); }

    /// <summary>The seven texts of a row's slots, or of an edit panel's fields.</summary>
    public static string[] Texts(Transform slots)
    {
        return Enumerable.Range(0, 7).Select(k => slots.GetChild(k).GetChild(0).GetComponent<Text>().text).ToArray();
    }

    /// <summary>
    /// Puts a copy of the row prefab under a list's content with only the id text set, as the script that
    /// fills the video list would.
    /// </summary>
    public Transform AddRow(int list, string id)
    {
        Transform row = UnityEngine.Object.Instantiate(Row).transform;
        row.SetParent(Panel.GetChild(list).GetChild(0));
        RowSlots(row).GetChild(0).GetChild(0).GetComponent<Text>().text = id;
        return row;
    }

    /// <summary>
    /// Presses a row's button b (0 edit, 1 delete, 2 clicks, 3 installs): calls the handler it is wired
    /// to with the pressed Button, as Unity's button does.
    /// </summary>
    public void Press(Transform row, int b)
    {
        System.Action<Button>[] handlers = row.parent == Panel.GetChild(VideoList).GetChild(0)
            ? new System.Action<Button>[] { VideoButtons.EditVideoAds, VideoButtons.DeletetVideoAds, VideoButtons.ViewAdClick, VideoButtons.ViewAdInstalls }
            : new System.Action<Button>[] { ImageButtons.EditImageAds, ImageButtons.DeleteImageAds, ImageButtons.ViewAdClick, ImageButtons.ViewAdInstalls };
        handlers[b](row.GetChild(0).GetChild(0).GetChild(b).GetComponent<Button>());
    }

    /// <summary>The count that a clicks or installs panel shows.</summary>
    public string Shown(int panel) { return Panel.GetChild(panel).GetChild(1).GetChild(0).GetComponent<Text>().text; }

    public Transform EditFields(int panel) { return Panel.GetChild(panel).GetChild(0).GetChild(0).GetChild(0).GetChild(2); }

    public static Transform RowSlots(Transform row) { return row.GetChild(0).GetChild(2); }

    // Adds count children under parent and returns the last.
    static Transform Add(Transform parent, int count = 1)
    {
        Transform child = null;
        for (int i = 0; i < count; i++)
        {
            child = new GameObject("Item").transform;
            child.SetParent(parent);
        }
        return child;
    }

    // Adds three children under parent, the third with seven slots whose child 0 holds a Text.
    static void Fields(Transform parent)
    {
        Transform slots = Add(parent, 3);
        for (int k = 0; k < 7; k++) Add(Add(slots)).gameObject.AddComponent<Text>();
    }

    static InputField Field() { return new GameObject("InputField").AddComponent<InputField>(); }
}
