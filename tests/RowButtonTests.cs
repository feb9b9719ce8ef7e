/*
 * Each test adds one row by hand with a chosen id text, presses one of its buttons through
 * Scene.Press, then checks the backend and which panels are shown. Neither list is started here,
 * so AddRow sets only the id slot. Whatever a handler shows beyond the id comes from the backend
 * record under that id.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RowButtonTests : Backend
{
    [Theory]
    [InlineData(Scene.VideoList, "1", 4, "Clip|Video ad|https://store.example/clip|1|com.example.clip|https://cdn.example/clip.mp4|1")]
    [InlineData(Scene.ImageList, "2", 11, "Poster|Second image|https://store.example/poster|1|com.example.poster|https://cdn.example/poster.png|2")]
    public void Edit_fills_the_seven_fields_and_swaps_the_list_for_the_edit_panel(int list, string id, int edit, string fields)
    {
        Scene.Press(Scene.AddRow(list, id), 0);

        Assert.Equal(fields.Split('|'), Scene.Texts(Scene.EditFields(edit)));
        Assert.False(Scene.Panel.GetChild(list).gameObject.activeSelf);
        Assert.True(Scene.Panel.GetChild(edit).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(Scene.VideoList, "video")]
    [InlineData(Scene.ImageList, "image")]
    public void Delete_removes_the_record_from_the_backend_and_hides_the_row(int list, string kind)
    {
        Transform row = Scene.AddRow(list, "1");
        Scene.Press(row, 1);

        Assert.DoesNotContain(1, Server.Ids(kind));
        Assert.False(row.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(Scene.VideoList, "1", 2, 13, "5")]
    [InlineData(Scene.VideoList, "1", 3, 16, "2")]
    [InlineData(Scene.ImageList, "2", 2, 14, "4")]
    [InlineData(Scene.ImageList, "2", 3, 15, "1")]
    public void Clicks_and_installs_show_the_count_and_swap_the_list_for_their_panel(int list, string id, int button, int panel, string count)
    {
        Scene.Press(Scene.AddRow(list, id), button);

        Assert.Equal(count, Scene.Shown(panel));
        Assert.False(Scene.Panel.GetChild(list).gameObject.activeSelf);
        Assert.True(Scene.Panel.GetChild(panel).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(Scene.VideoList, "video")]
    [InlineData(Scene.ImageList, "image")]
    public void A_row_id_that_is_not_a_number_throws_and_deletes_nothing(int list, string kind)
    {
        int records = Server.Ids(kind).Count();

        Assert.Throws<FormatException>(() => Scene.Press(Scene.AddRow(list, "one"), 1));
        Assert.Equal(records, Server.Ids(kind).Count());
    }

    [Theory]
    [InlineData(Scene.VideoList, 4)]
    [InlineData(Scene.ImageList, 11)]
    public void Edit_of_an_id_the_backend_does_not_hold_leaves_the_list_showing(int list, int edit)
    {
        // Id 9 is beyond every seeded record, so the edit page answers with empty text and neither
        // panel changes.
        Scene.Press(Scene.AddRow(list, "9"), 0);

        Assert.True(Scene.Panel.GetChild(list).gameObject.activeSelf);
        Assert.False(Scene.Panel.GetChild(edit).gameObject.activeSelf);
    }
}
