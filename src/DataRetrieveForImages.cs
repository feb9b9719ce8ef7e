/*
 * Fetches a record count, then a list of image ad records separated by ';', and builds one prefab
 * instance per record under Content. Start waits for the count request, parses it as an int and
 * passes it to GetImagesData. Each record holds key:value pairs separated by '|'. GetValue reads
 * each value, which is written into a fixed Text child of the instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class DataRetrieveForImages : MonoBehaviour {

    public string Images_PhpURL = "https://ads-backend.example/Images_Data_View.php";
    public string TotalImages_PhpURL = "https://ads-backend.example/GetTotalImagesCount.php";

    public string[] AllItems;
    public GameObject Obj;
    public GameObject Content;

    //On Start View Data in Prefab
    IEnumerator Start()
    {
        WWW Data = new WWW(TotalImages_PhpURL);
        yield return Data;
        // int.Parse throws if the response body is not a plain integer, and in that case
        // GetImagesData is never started.
        StartCoroutine(GetImagesData(int.Parse(Data.text)));
    }

    //Get All Images
    IEnumerator GetImagesData( int TotalLength )
    {
        WWW Data = new WWW(Images_PhpURL);
        yield return Data;
        string Itemdata = Data.text;

        Debug.LogError(Itemdata);


        // For example, "id:1|Name:A;id:2|Name:B" splits into two records.
        AllItems = Itemdata.Split(';');
        
        // Iterates over the server count, but stops at the last record when the count is larger.
        for (int i = 0; i < TotalLength && i < AllItems.Length; i++)
        {
            GameObject Actual_Item = Instantiate(Obj);

            Actual_Item.transform.SetParent(Content.transform);
            // The path assumes the prefab's first child has a third child with at least seven
            // slots, each holding a Text as its first child. Slot order differs from key order:
            // URL goes to slot 6 and APPURL to slot 3.
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "id:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "Name:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "DESC:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(6).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i],  "URL:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "EnableAds:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "APPURL:").ToString();
            Actual_Item.transform.GetChild(0).transform.GetChild(2).GetChild(5).GetChild(0).GetComponent<Text>().text = GetValue(AllItems[i], "APPBUNDLE:").ToString();
        }
    }

    //Search for Particular request in All Items such as URL , Name, ID etc
    string GetValue(string data , string key)
    {
        // Takes everything after the first occurrence of the key, then cuts at the next '|'. For
        // data "id:7|Name:Cat", key "Name:" gives "Cat" and key "id:" gives "7". If the key is
        // absent, IndexOf returns -1, so the text starts at index key.Length - 1.
        string value = data.Substring(data.IndexOf(key) + key.Length);
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf("|"));
        }
        return value;
    }

}
