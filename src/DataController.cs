/*
 * Loads the Levels text asset from Resources and deserializes its XML into a LevelsContainer,
 * caching the result in bakedLevels before returning it.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class DataController : MonoBehaviour 
{
    private LevelsContainer bakedLevels;
    private const string xmlLocation = "Levels";

    public LevelsContainer LoadLevels()
    {
        bakedLevels = ReadXml(xmlLocation);
        return bakedLevels;
    }

    public LevelsContainer ReadXml(string path)
    {
        TextAsset rootData = (TextAsset)Resources.Load(path);

        // The asset text must be XML whose root matches LevelsContainer, otherwise Deserialize
        // throws InvalidOperationException.
        XmlSerializer root = new XmlSerializer(typeof(LevelsContainer));
        using (StringReader reader = new StringReader(rootData.ToString()))
        {
            return root.Deserialize(reader) as LevelsContainer;
        }
    }
}
