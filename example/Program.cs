using System;
using System.Linq;
using UnityEngine;

// The host's part: starts the backend replacement, builds the scene, types the two ads into the input
// fields and presses the insert buttons, starts the image list as Unity would and prints its rows, then
// presses each row's buttons and prints what the panels show.
// Usage: dotnet run --project example -- <data file> "<video ad>" "<image ad>", each ad as
// Name|Description|URL|Enable|AppURL|AppBundle.
using (AdsServer server = new AdsServer(args[0]))
{
    Environment.SetEnvironmentVariable("WWW_SERVER", server.BaseUrl);
    Scene scene = new Scene();
    Scene.Type(scene.VideoFields, args[1]);
    scene.Insert.AddVideoData();
    Scene.Type(scene.ImageFields, args[2]);
    scene.Insert.AddImagesData();

    Scene.Start(scene.Images);
    for (int i = 0; i < server.Ids("image").Count(); i++)
        Console.WriteLine("image row: " + string.Join(" | ", Scene.Texts(Scene.RowSlots(scene.RowOf(Scene.ImageList, i)))));

    // The video list is filled by a script these sources don't hold: one row a video record, the id alone.
    foreach (int id in server.Ids("video")) scene.AddRow(Scene.VideoList, id.ToString());

    var kinds = new[] { ("image", Scene.ImageList, 11, 14, 15), ("video", Scene.VideoList, 4, 13, 16) };
    foreach (var (kind, list, edit, clicks, installs) in kinds)
    {
        for (int i = 0; i < server.Ids(kind).Count(); i++)
        {
            Transform row = scene.RowOf(list, i);
            scene.Press(row, 2);
            scene.Press(row, 3);
            scene.Press(row, 0);
            Console.WriteLine(kind + " row " + i + ": clicks " + scene.Shown(clicks) + ", installs " + scene.Shown(installs)
                + ", edit: " + string.Join(" | ", Scene.Texts(scene.EditFields(edit))));
        }
    }
    foreach (var (kind, list, _, _, _) in kinds)
    {
        Transform first = scene.RowOf(list, 0);
        scene.Press(first, 1);
        Console.WriteLine("deleted the first " + kind + " row: hidden " + !first.gameObject.activeSelf + ", " + server.Ids(kind).Count() + " " + kind + " records left");
    }
}
