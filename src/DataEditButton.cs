/*
 * Runs the video-ad rows of a Unity UI admin screen. Each public handler is wired to a row button,
 * reads the ad id from a text in that row, and starts a coroutine that posts the id to a server
 * endpoint. Edit fills seven form texts from a "key:value|key:value" reply parsed by GetValue,
 * then swaps panels. The click and install views parse a bare integer and show it on their own
 * panel, and delete hides the row. EditVideoAds must set the Text fields before its coroutine
 * writes to them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DataEditButton : MonoBehaviour {

	/// <summary>
	/// Texts of the form under root child 0, child 4; GetData_VideoAds only writes them after the
	/// download, so EditVideoAds has to assign them first.
	/// </summary>
	private Text t1;
	private Text t2;
	private Text t3;
	private Text t4;
	private Text t5;
	private Text t6;
	private Text t7;


	public string EditVideoURL = "https://ads-admin.example/Videos_Data_Edit_View.php";
	public string DeleteVideoURL = "https://ads-admin.example/Videos_Data_Delete_View.php";
	/// <summary>
	/// Holds the id text of the last row whose clicks or installs were requested; viewVideoAdsClick
	/// posts this field instead of its id argument.
	/// </summary>
	string adId;

	public  void EditVideoAds( Button btn )
	{

		// The row's id is in the button's grandparent, child 2, child 0, child 0; non-numeric text
		// makes int.Parse throw here, so no request starts.
		int AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text>().text);
		// t1 to t7 are child 0 of children 0 to 6 of one form container, in order.
		t1 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<Text> ();
		t2 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (1).GetChild (0).GetComponent<Text> ();
		t3 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (2).GetChild (0).GetComponent<Text> ();
		t4 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (3).GetChild (0).GetComponent<Text> ();

		t5 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (4).GetChild (0).GetComponent<Text>();
		t6 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (5).GetChild (0).GetComponent<Text>();
		t7 = btn.transform.root.GetChild (0).GetChild (4).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (6).GetChild (0).GetComponent<Text>();


		StartCoroutine (GetData_VideoAds (AdID,btn));

	}

	public void ViewAdClick(Button btn)
	{
		adId =btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text> ().text;
		// StartCoroutine runs the body up to its first yield before returning, so adId is
		// already in the form before another click can overwrite the field.
		StartCoroutine (viewVideoAdsClick (int.Parse(adId),btn));

	}

	public void ViewAdInstalls(Button btn)
	{
		adId =btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text> ().text;

		StartCoroutine (viewVideoAdsInstalls (int.Parse(adId),btn));
	}


	/// <summary>
	/// After the download, int.Parse throws unless the body is a plain integer, which ends the
	/// coroutine before any panel changes.
	/// </summary>
	IEnumerator viewVideoAdsClick(int id,Button btn)    //Click
	{
		Debug.LogError ("name" + this.gameObject.name);
		WWWForm Form = new WWWForm();
		Form.AddField("ADID",adId);
		WWW www = new WWW("https://ads-admin.example/AdsClick_View.php",Form);
		yield return www;


		int clicks=int.Parse(www.text);        //Click
		// Hides root child 0's child 3 and shows child 13, writing the count into child 13's child
		// 1, child 0.
		btn.transform.root.transform.GetChild (0).transform.GetChild (3).gameObject.SetActive (false);
		btn.transform.root.transform.GetChild (0).transform.GetChild (13).gameObject.SetActive (true);     //clickad
		btn.transform.root.transform.GetChild (0).transform.GetChild (13).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = clicks.ToString ();
	}


	IEnumerator viewVideoAdsInstalls(int id,Button btn)  //Installs ADs
	{
		Debug.LogError ("name" + id);
		WWWForm Form = new WWWForm();
		// AddField with an int sends its decimal text, so the server gets the same string the row
		// showed.
		Form.AddField("ADID",id);
		WWW www = new WWW("https://ads-admin.example/AdsClick_Installs.php",Form);
		yield return www;


		int installs=int.Parse(www.text);
		btn.transform.root.transform.GetChild (0).transform.GetChild (3).gameObject.SetActive (false);
		// Same swap as the click view, but the count panel is child 16.
		btn.transform.root.transform.GetChild (0).transform.GetChild (16).gameObject.SetActive (true);      //Installad
		btn.transform.root.transform.GetChild (0).transform.GetChild (16).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = installs.ToString ();
	}


	public  void DeletetVideoAds( Button btn )
	{
		int AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text>().text);
		StartCoroutine (DeleteData_VideoAds (AdID,btn));

	}


	/// <summary>
	/// Maps the reply onto the form: Name to t1, DESC to t2, APPURL to t3, EnableAds to t4,
	/// APPBUNDLE to t5, URL to t6 and id to t7.
	/// </summary>
	IEnumerator GetData_VideoAds(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField ("ID", id);

		WWW www = new WWW (EditVideoURL, Form);
		yield return www;
		string itemData = www.text;


		Debug.LogError (GetValue(itemData,"id:").ToString());
		Debug.LogError (GetValue(itemData,"Name:").ToString());
		Debug.LogError (GetValue(itemData,"DESC:").ToString());
		Debug.LogError (GetValue(itemData,"URL:").ToString());
		Debug.LogError (GetValue(itemData,"APPURL:").ToString());
		Debug.LogError (GetValue(itemData,"APPBUNDLE:").ToString());


		t1.text = string.Empty + GetValue (itemData, "Name:").ToString ();
		t2.text = string.Empty + GetValue (itemData, "DESC:").ToString ();
		t6.text = string.Empty + GetValue (itemData, "URL:").ToString ();
		t4.text = string.Empty + GetValue(itemData,"EnableAds:").ToString();
		t7.text =string.Empty + GetValue (itemData, "id:").ToString ();

		t3.text = string.Empty + GetValue (itemData, "APPURL:").ToString ();
		t5.text = string.Empty + GetValue (itemData, "APPBUNDLE:").ToString ();

		// The panels switch only after every text is written, so a throwing parse leaves the
		// current panel in place.
		btn.transform.root.GetChild (0).GetChild (3).gameObject.SetActive (false);
		btn.transform.root.GetChild (0).GetChild (4).gameObject.SetActive (true);

	}  

	IEnumerator DeleteData_VideoAds(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField ("ID", id);

		WWW www = new WWW (DeleteVideoURL, Form);
		yield return www;
		string itemData = www.text;
		Debug.LogError (itemData);


		// The row three levels above the button is hidden whatever the server answered; the reply
		// is only logged.
		btn.transform.parent.parent.parent.gameObject.SetActive (false);

	}


	/// <summary>
	/// Returns the text after the first occurrence of key, up to the next "|" or the end. For
	/// "id:7|Name:Foo|DESC:bar" and "Name:", IndexOf gives 5, plus 5 is 10, leaving "Foo|DESC:bar",
	/// cut to "Foo".
	/// </summary>
	string GetValue(string data, string key)
	{
		// "URL:" also ends "APPURL:", so field order in the response decides which matches first.
		// An absent key makes IndexOf return -1, so the slice starts at key.Length - 1.
		string value = data.Substring(data.IndexOf(key) + key.Length);
		// Remove keeps the text before the first "|"; the last field has no trailing "|", so it
		// comes back whole.
		if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;
	}
}
