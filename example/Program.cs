using System;
using System.Linq;

// The host's part: starts the backend replacement, builds the scene, types the two ads into the input
// fields and presses the insert buttons, then starts the image list as Unity would and prints its rows.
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
}
