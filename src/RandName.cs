/*
 * Builds random display names by joining a random surname with a boy or girl given name. Each part
 * is picked uniformly from comma-separated lists in the Config/NamePool text resource.
 */
using System;
using UnityEngine;
using SimpleJSON;

public class RandName : SingletonTemplate<RandName>
{
    const string namePoolPath = "Config/NamePool";
    JSONClass json;
    string[] surnames;
    string[] boys;
    string[] grids;
    
    void Initialize()
    {
        // The resource is parsed and split only on the first call, and later calls reuse the
        // arrays.
        if ((JSONNode)json == null)
        {
            TextAsset text = Resources.Load<TextAsset>(namePoolPath);
            json = SimpleJSON.JSON.Parse(text.text) as JSONClass;
            surnames = json["SurName"].Value.Split(',');
            grids = json["GirlName"].Value.Split(',');
            boys = json["BoyName"].Value.Split(',');
        }
    }

    public string GetRandomName()
    {
        // Roughly an even chance of a boy name or a girl name.
        if (UnityEngine.Random.value > 0.5f)
        {
            return GetRandomBoyName();
        }
        return GetRandomGirlName();
    }

    public string GetRandomBoyName()
    {
        Initialize();
        string name = GetRandomSurName();
        // The integer Random.Range excludes its upper bound, so the index always falls inside the
        // array.
        return name + boys[UnityEngine.Random.Range(0, boys.Length)];
    }

    public string GetRandomGirlName()
    {
        Initialize();
        string name = GetRandomSurName();
        return name + grids[UnityEngine.Random.Range(0, grids.Length)];
    }

    /// <summary>
    /// Relies on Initialize having run, which both public pickers do first.
    /// </summary>
    string GetRandomSurName()
    {
        return surnames[UnityEngine.Random.Range(0, surnames.Length)];
    }
}
