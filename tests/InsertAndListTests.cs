/*
 * These tests type ads into the scene's input fields, call the insert methods and read the stored
 * record back through the backend's edit page. They also start the image list against the seeded
 * backend and read the slot texts of the rows it builds. Each test gets a fresh backend from
 * Backend, seeded with one video and two image records. New records therefore get id 2 for a video
 * and id 3 for an image.
 */
using System;
using System.Collections;
using System.Reflection;
using Xunit;

public class InsertAndListTests : Backend
{
    [Fact]
    public void AddVideoData_stores_the_typed_video_ad_with_an_empty_field_as_empty_text()
    {
        Scene.Type(Scene.VideoFields, "Trailer|Thirty seconds||1|https://store.example/t|com.example.t");
        Scene.Insert.AddVideoData();

        // The seed holds one video record, so the typed ad gets id 2, and the empty URL field
        // leaves nothing after "URL:".
        Assert.Equal("id:2|Name:Trailer|DESC:Thirty seconds|URL:|EnableAds:1|APPURL:https://store.example/t|APPBUNDLE:com.example.t",
            Record("Videos_Data_Edit_View.php", 2));
    }

    [Fact]
    public void AddImagesData_stores_the_typed_image_ad()
    {
        Scene.Type(Scene.ImageFields, "Cards & more|Solitaire|https://cdn.example/c.png|0|https://store.example/c|com.example.c");
        Scene.Insert.AddImagesData();

        // Two seeded image records put the new one at id 3, and the ampersand in the name comes
        // through the form encoding unchanged.
        Assert.Equal("id:3|Name:Cards & more|DESC:Solitaire|URL:https://cdn.example/c.png|EnableAds:0|APPURL:https://store.example/c|APPBUNDLE:com.example.c",
            Record("Images_Data_Edit_View.php", 3));
    }

    [Fact]
    public void Image_list_makes_one_row_per_record_with_each_value_in_its_slot()
    {
        Scene.Start(Scene.Images);

        // Slot order differs from the record's field order: id, name, description, app URL, enable
        // flag, bundle, and the media URL last.
        Assert.Equal(new[] { "1", "Banner", "Image ad", "https://store.example/banner", "0", "com.example.banner", "https://cdn.example/banner.png" },
            Scene.Texts(Scene.RowSlots(Scene.RowOf(Scene.ImageList, 0))));
        Assert.Equal(new[] { "2", "Poster", "Second image", "https://store.example/poster", "1", "com.example.poster", "https://cdn.example/poster.png" },
            Scene.Texts(Scene.RowSlots(Scene.RowOf(Scene.ImageList, 1))));
        Assert.Throws<ArgumentOutOfRangeException>(() => Scene.RowOf(Scene.ImageList, 2));
    }

    [Fact]
    public void Image_list_stops_at_the_last_record_when_the_count_is_larger()
    {
        // A count one larger than the records the list downloads, as Start passes it when a record is deleted in between.
        Scene.Images.StartCoroutine((IEnumerator)typeof(DataRetrieveForImages)
            .GetMethod("GetImagesData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Scene.Images, new object[] { 3 }));

        Assert.Equal("Poster", Scene.Texts(Scene.RowSlots(Scene.RowOf(Scene.ImageList, 1)))[1]);
        Assert.Throws<ArgumentOutOfRangeException>(() => Scene.RowOf(Scene.ImageList, 2));
    }
}
