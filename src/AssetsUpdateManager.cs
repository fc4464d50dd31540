/*
 * Works as one coroutine started by StartUpdate. It first makes sure the data folder exists and
 * extracts the shipped files when no local version file is found. If updating is on, it then
 * checks the remote version and file list against the local ones and downloads what differs.
 * Progress and errors go out only through the XProperty fields. The finish callback is skipped
 * only when the version check asks for a newer app; failed extraction or download steps still let
 * the flow reach IsFinished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Brings GameConfig.DataPath up to date before the game loads anything from it. The first run
/// copies the shipped files out of the streaming assets; then version.txt and the file list
/// (files.txt, JSON: {"path": {"md5": "...", "size": n}}) at AppConst.UpdateUrl are compared with
/// the local ones and every changed or missing file is downloaded. Progress goes out through the
/// properties WindowUpdateRes listens to.
/// </summary>
public class AssetsUpdateManager : SingletonBehaviourTemp<AssetsUpdateManager>
{
    public const string FileList = "files.txt";

    public XProperty<int> startExtractResource = new XProperty<int>();
    public XProperty<int> extractResource = new XProperty<int>();
    public XProperty<int> updateCheck = new XProperty<int>();
    public XProperty<int> updateSize = new XProperty<int>();
    public XProperty<int> updateResource = new XProperty<int>();
    public XProperty<int> versionUpdate = new XProperty<int>();
    public XProperty<string> errorTips = new XProperty<string>();

    public bool IsFinished { get; private set; }

    private Action mOnFinished;

    public void StartUpdate(Action onFinished)
    {
        mOnFinished = onFinished;
        // Reset so listeners see this run as pending until UpdateAssets reaches its end.
        IsFinished = false;
        StartCoroutine(UpdateAssets());
    }

    private IEnumerator UpdateAssets()
    {
        if (!Directory.Exists(GameConfig.DataPath))
        {
            Directory.CreateDirectory(GameConfig.DataPath);
        }
        if (!File.Exists(AppConst.VersionFile))
        {
            // The version file marks that extraction has happened. ExtractResource writes it last,
            // so an extraction that stops early runs again on the next start.
            yield return ExtractResource();
        }
        if (AppConst.IsUpdate)
        {
            bool goOn = true;
            // The lambda lets the nested coroutine pass back whether to go on. goOn stays true
            // unless the version check sets it false.
            yield return UpdateResource(b => goOn = b);
            // A newer app version is required: the version window stays up and the game waits.
            if (!goOn)
            {
                yield break;
            }
        }
        IsFinished = true;
        if (mOnFinished != null)
        {
            mOnFinished();
        }
    }

    private static string StreamingUrl(string name)
    {
        string path = Application.streamingAssetsPath + "/" + name;
        return path.Contains("://") ? path : "file://" + path;
    }

    private IEnumerator ExtractResource()
    {
        WWW list = new WWW(StreamingUrl(FileList));
        yield return list;
        if (!string.IsNullOrEmpty(list.error))
        {
            errorTips.setProperty("释放资源失败:" + list.error);
            yield break;
        }
        Hashtable files = list.text.ToHashtable();
        // The total goes out first, so count/total can be shown as extractResource rises.
        startExtractResource.setProperty(files.Count);
        int count = 0;
        foreach (DictionaryEntry kv in files)
        {
            string name = kv.Key.ToString();
            WWW file = new WWW(StreamingUrl(name));
            yield return file;
            // A file that fails to read is skipped but still counted, so progress still reaches
            // the total.
            if (string.IsNullOrEmpty(file.error))
            {
                WriteFile(name, file.bytes);
            }
            extractResource.setProperty(++count);
        }
        // The shipped list becomes the local list whose md5 values UpdateResource compares.
        File.WriteAllText(GameConfig.DataPath + FileList, list.text);
        WWW version = new WWW(StreamingUrl("version.txt"));
        yield return version;
        // Without a shipped version.txt an empty version is written. It still marks extraction as
        // done and differs from any nonempty remote version.
        File.WriteAllText(AppConst.VersionFile, string.IsNullOrEmpty(version.error) ? version.text : string.Empty);
    }

    private IEnumerator UpdateResource(Action<bool> result)
    {
        updateCheck.setProperty(0);
        WWW version = new WWW(AppConst.VersionUrl);
        yield return version;
        if (!string.IsNullOrEmpty(version.error))
        {
            // Without the update server the local files are used as they are.
            errorTips.setProperty("更新检测失败:" + version.error);
            updateCheck.setProperty(100);
            yield break;
        }
        string remoteVersion = version.text.Trim();
        string localVersion = File.Exists(AppConst.VersionFile) ? File.ReadAllText(AppConst.VersionFile).Trim() : string.Empty;
        // Equal versions skip the file list entirely, even if some local files are missing.
        if (remoteVersion.Equals(localVersion))
        {
            updateCheck.setProperty(100);
            yield break;
        }
        // The version reads "app.version.code.res"; the first three parts must match this build.
        if (!remoteVersion.StartsWith(AppConst.VersionCode))
        {
            // The value 1 tells listeners that this build is too old; result(false) then stops the
            // whole update.
            versionUpdate.setProperty(1);
            result(false);
            yield break;
        }

        WWW list = new WWW(AppConst.UpdateUrl + FileList);
        yield return list;
        if (!string.IsNullOrEmpty(list.error))
        {
            errorTips.setProperty("更新检测失败:" + list.error);
            yield break;
        }
        updateCheck.setProperty(100);
        Hashtable remote = list.text.ToHashtable();
        string localListPath = GameConfig.DataPath + FileList;
        Hashtable local = File.Exists(localListPath) ? File.ReadAllText(localListPath).ToHashtable() : new Hashtable();

        List<string> changed = new List<string>();
        int totalSize = 0;
        foreach (DictionaryEntry kv in remote)
        {
            string name = kv.Key.ToString();
            Hashtable info = kv.Value as Hashtable;
            // A file is current only when both lists hold the same md5 and the file is on disk.
            // New entries, changed hashes and deleted files are all queued.
            bool same = local.ContainsKey(name) && local.HashToHash(name).HashToString("md5").Equals(info.HashToString("md5"));
            if (same && File.Exists(GameConfig.DataPath + name))
            {
                continue;
            }
            changed.Add(name);
            // For example, queued files of sizes 300 and 700 give an updateSize of 1000.
            totalSize += info.HashToInt("size");
        }

        if (changed.Count > 0)
        {
            updateSize.setProperty(totalSize);
            foreach (string name in changed)
            {
                WWW file = new WWW(AppConst.UpdateUrl + name);
                yield return file;
                if (!string.IsNullOrEmpty(file.error))
                {
                    errorTips.setProperty("下载失败:" + name);
                    // This stops before the lists and version are saved, so the next start
                    // compares again and downloads only what still differs.
                    yield break;
                }
                WriteFile(name, file.bytes);
                // Each finished file's size is sent alone, not as a running sum; adding them up
                // reaches updateSize.
                updateResource.setProperty(remote.HashToHash(name).HashToInt("size"));
            }
        }
        // The version is saved last, only after every download succeeded, so an interrupted update
        // is retried.
        File.WriteAllText(localListPath, list.text);
        File.WriteAllText(AppConst.VersionFile, remoteVersion);
    }

    private static void WriteFile(string name, byte[] bytes)
    {
        string path = GameConfig.DataPath + name;
        // List keys may contain subfolders, so the folders are created before writing.
        string dir = Path.GetDirectoryName(path);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes);
    }
}
