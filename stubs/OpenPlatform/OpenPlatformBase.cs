// Stand-in for the social sharing SDK's platform (one sharing app on the phone): not rebuilt; no sharing app is installed here, so none is listed and nothing is shared.
using System.Collections.Generic;

public class OpenPlatformBase
{
    public OpenPlatformBase(string name)
    {
        this.name = name;
    }

    public string name { get; private set; }

    /// <summary>The texts shared through this platform, in order.</summary>
    public List<string> sharedTexts { get; } = new List<string>();

    /// <summary>The sharing apps installed on the device: none here.</summary>
    public static OpenPlatformBase[] GetInstalledPlatforms()
    {
        return new OpenPlatformBase[0];
    }

    public void ShareText(string text)
    {
        sharedTexts.Add(text);
    }
}
