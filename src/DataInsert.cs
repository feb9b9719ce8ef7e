/*
 * Copies text from twelve input fields into public string fields and posts them as form data to
 * one of two server URLs. AddVideoData reads i1–i4, i9 and i10 and posts to Videos_PhpURL.
 * AddImagesData reads i5–i8, i11 and i12 and posts to Images_PhpURL. Both requests use the same
 * six form keys. The string fields keep their values between calls, so a later call can resend
 * earlier input.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class DataInsert : MonoBehaviour {
    


    //Server Url on Php to store all data
    public string Videos_PhpURL = "https://ads-backend.example/Videos_InsertData.php";
    public string Images_PhpURL = "https://ads-backend.example/Images_Data_Insert.php";


    //Insert Video(Name,Description,URL) variables
    public string VideoAds_Name,VideoAds_Description,VideoAds_URL,  VideoAds_Enable,VideoAds_APPURL,VideoAds_APPBUNDLE;


    //Insert Image(Name,Description,URL) variables
    public string ImageAds_Name, ImageAds_Description, ImageAds_URL,  ImageAds_Enable, ImageAds_APPURL, IMageAds_APPBUNDLE;


    //Input Feilds
    public InputField i1,i2,i3,i4,i9,i10,i5,i6,i7,i8,i11,i12;


    //Call This Function to Store Video Data
    public void AddVideoData()
    {
        // If a field's text is null, only an error is logged and VideoAds_Name keeps whatever it
        // held before, and that old value is still sent; each check below follows the same
        // pattern.
        if (i1.text != null)
        {
            VideoAds_Name = i1.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }



        if (i2.text != null)
        {
            VideoAds_Description = i2.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }



        if (i3.text != null)
        {
            VideoAds_URL = i3.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }


        if (i4.text != null)
        {
            VideoAds_Enable = i4.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }



        if(i9.text != null)
        {
            VideoAds_APPURL = i9.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }
        


        if  (i10.text != null)
        {
            VideoAds_APPBUNDLE = i10.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }

        // The arguments fill the form keys in order: Name, Description, URL, ENABLE, APPURL,
        // APPBUNDLE.
        Insert_VideosData(VideoAds_Name, VideoAds_Description , VideoAds_URL, VideoAds_Enable, VideoAds_APPURL, VideoAds_APPBUNDLE);
    }

    //Call This Function to Store Image Data

    public void AddImagesData()
    {
        // This is the same pattern as AddVideoData, but i11 and i12 supply the app URL and the app
        // bundle here.
        if (i5.text != null)
        {
            ImageAds_Name = i5.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }



        if (i6.text != null)
        {
            ImageAds_Description = i6.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }



        if (i7.text != null)
        {
            ImageAds_URL = i7.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }


        if (i8.text != null)
        {
            ImageAds_Enable = i8.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }


        if (i11.text != null)
        {
            ImageAds_APPURL = i11.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }


        if (i12.text != null)
        {
            IMageAds_APPBUNDLE = i12.text;
        }
        else
        {
            Debug.LogError("Text is Null");
        }


        Insert_ImagesData(ImageAds_Name, ImageAds_Description, ImageAds_URL, ImageAds_Enable, ImageAds_APPURL, IMageAds_APPBUNDLE);

    }


    //Insert Data from Unity to Php
    private void Insert_VideosData(string Name, string Description, string URL, string adsEnable, string appurl, string appbundle)
    {
        // The form keys are the names the server receives, and the images request uses the same
        // six keys.
        WWWForm AddData = new WWWForm();


        AddData.AddField("Name", Name);
        AddData.AddField("Description", Description);
        AddData.AddField("URL", URL);
        AddData.AddField("ENABLE", adsEnable);
        AddData.AddField("APPURL", appurl);
        AddData.AddField("APPBUNDLE", appbundle);
        

        // Constructing WWW with a form starts a POST immediately. The object is not kept, so the
        // response and any request error are never read.
        new WWW(Videos_PhpURL, AddData);
    }

    //Insert Data from Unity to Php
    private void Insert_ImagesData(string Name, string Description, string URL, string adsEnable, string appurl, string appbundle)
    {
        WWWForm AddData = new WWWForm();


        AddData.AddField("Name", Name);
        AddData.AddField("Description", Description);
        AddData.AddField("URL", URL);
        AddData.AddField("ENABLE", adsEnable);
        AddData.AddField("APPURL", appurl);
        AddData.AddField("APPBUNDLE", appbundle);


        // As with the videos request, the result of this POST is not kept or checked.
        new WWW(Images_PhpURL, AddData);
    }
}
