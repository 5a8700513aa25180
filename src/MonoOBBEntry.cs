/*
 * Holds the game back until the main expansion file exists and no lock file does, then loads
 * GameEntryScene.
 */
using UnityEngine;
using System.Collections;
using QuavaVan;

namespace QuavaVan
{
  public class MonoOBBEntry : MonoBehaviour
  {
    // Use this for initialization
    public IEnumerator Start()
    {
      string expPath = GooglePlayDownloader.GetExpansionFilePath();
      string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
      string mainhPath = GooglePlayDownloader.GetLockPath(expPath);
      if (mainPath != null && mainhPath == null)
      {
        Application.LoadLevel("GameEntryScene");
      }
      else
      {
        // Otherwise a download is started, and the paths are rechecked once a second until the
        // scene load is issued.
        GooglePlayDownloader.FetchOBB();
        while (true)
        {
          yield return new WaitForSeconds(1f);
          expPath = GooglePlayDownloader.GetExpansionFilePath();
          mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
          mainhPath = GooglePlayDownloader.GetLockPath(expPath);
          if (expPath != null && (mainPath != null && mainhPath == null))
          {
            Application.LoadLevel("GameEntryScene");
            break;
          }
        }
      }
    }
  }
}
