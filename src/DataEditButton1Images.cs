/*
 * Runs the image-ad rows of the same Unity admin screen. Row buttons call public handlers that
 * take the ad id from the row and start coroutines posting it to image endpoints. Edit parses a
 * "key:value|key:value" reply with GetValue into seven form texts and swaps panels, the click and
 * install views show an integer count, and delete hides the row. EditImageAds caches the form
 * texts that its coroutine fills once the download ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DataEditButton1Images : MonoBehaviour {



	/// <summary>
	/// Texts of the form under root child 0, child 11, assigned by EditImageAds and filled later by
	/// GetData_ImageAds.
	/// </summary>
	private Text t1;
	private Text t2;
	private Text t3;
	private Text t4;
	private Text t5;
	private Text t6;
	private Text t7;


	public string EditImageURL = "https://ads-admin.example/Images_Data_Edit_View.php";
	public string DeleteImageURL = "https://ads-admin.example/Image_Data_Delete_View.php";
	/// <summary>
	/// Set only by ViewAdClick and ViewAdInstalls; EditImageAds and DeleteImageAds declare a local
	/// AdID that hides this field.
	/// </summary>
	int AdID;

	public  void EditImageAds( Button btn )
	{
		// The id text is the button's grandparent, child 2, child 0, child 0; int.Parse throws on
		// non-numeric text, so nothing is requested.
		int AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text>().text);
		// t1 to t7 are child 0 of children 0 to 6 of one form container, taken in order.
		t1 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<Text> ();
		t2 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (1).GetChild (0).GetComponent<Text> ();
		t3 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (2).GetChild (0).GetComponent<Text> ();
		t4 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (3).GetChild (0).GetComponent<Text> ();

		t5 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (4).GetChild (0).GetComponent<Text>();
		t6 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (5).GetChild (0).GetComponent<Text>();
		t7 = btn.transform.root.GetChild (0).GetChild (11).GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (6).GetChild (0).GetComponent<Text>();



		StartCoroutine (GetData_ImageAds (AdID,btn));

	}

	public void ViewAdClick(Button btn)
	{
		AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text> ().text);

		StartCoroutine (viewImagesAdsClick (AdID,btn));
	}



	IEnumerator viewImagesAdsClick(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField("ADID",id);
		WWW www = new WWW("https://ads-admin.example/AdsClickImages_View.php",Form);
		yield return www;


		// Throws unless the body is a plain integer, stopping before the panels change.
		int clicks=int.Parse(www.text);
		Debug.LogError("Id"+clicks);
		// Hides root child 0's child 10 and shows child 14, writing the count into its child 1,
		// child 0.
		btn.transform.root.transform.GetChild (0).transform.GetChild (10).gameObject.SetActive (false);
		btn.transform.root.transform.GetChild (0).transform.GetChild (14).gameObject.SetActive (true);
		btn.transform.root.transform.GetChild (0).transform.GetChild (14).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = clicks.ToString ();

	}


	public void ViewAdInstalls(Button btn)
	{
		AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text> ().text);

		StartCoroutine (viewImagesAdsInstalls (AdID,btn));
	}



	IEnumerator viewImagesAdsInstalls(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField("ADID",id);
		WWW www = new WWW("https://ads-admin.example/AdsClickImages_Installs.php",Form);
		yield return www;


		// As with clicks, a non-integer reply throws and leaves the panels untouched.
		int installs=int.Parse(www.text);
		Debug.LogError("Id"+installs);
		btn.transform.root.transform.GetChild (0).transform.GetChild (10).gameObject.SetActive (false);
		// The install count goes to panel child 15 rather than 14.
		btn.transform.root.transform.GetChild (0).transform.GetChild (15).gameObject.SetActive (true);
		btn.transform.root.transform.GetChild (0).transform.GetChild (15).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = installs.ToString ();

	}


	//Button Events

	public  void DeleteImageAds( Button btn )
	{
		int AdID = int.Parse (btn.transform.parent.parent.GetChild (2).GetChild (0).transform.GetChild (0).GetComponent<Text>().text);
		StartCoroutine (DeleteData_ImageAds (AdID,btn));

	}


	/// <summary>
	/// Fills Name into t1, DESC into t2, APPURL into t3, EnableAds into t4, APPBUNDLE into t5, URL
	/// into t6 and id into t7.
	/// </summary>
	IEnumerator GetData_ImageAds(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField ("ID", id);

		WWW www = new WWW (EditImageURL, Form);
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

		// The panels switch only after all seven texts are set, from child 10 to the form at child
		// 11.
		btn.transform.root.transform.GetChild (0).transform.GetChild (10).gameObject.SetActive (false);
		btn.transform.root.transform.GetChild (0).transform.GetChild (11).gameObject.SetActive (true);

	}  




	IEnumerator DeleteData_ImageAds(int id,Button btn)
	{
		WWWForm Form = new WWWForm();
		Form.AddField ("ID", id);
		Debug.LogError ("ID" + id);

		WWW www = new WWW (DeleteImageURL, Form);
		yield return www;
		string itemData = www.text;
		Debug.LogError (itemData);


		// The row is hidden three levels above the button regardless of the reply text, which is
		// only logged.
		btn.transform.parent.parent.parent.gameObject.SetActive (false);

	}




	/// <summary>
	/// Text after the first occurrence of key, up to the next "|" or the end. For "id:12|Name:Ad"
	/// and "id:", IndexOf gives 0, plus 3 is 3, leaving "12|Name:Ad", cut to "12".
	/// </summary>
	string GetValue(string data, string key)
	{
		// "URL:" also ends "APPURL:", so field order in the response decides which matches first.
		// An absent key gives -1, so the slice starts at key.Length - 1.
		string value = data.Substring(data.IndexOf(key) + key.Length);
		// Remove keeps the text before the first "|"; a key in the final field has no "|" after it
		// and returns to the end.
		if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;
	}
}
