/*
 * Maps an XML document rooted at LevelsContainer to a title, two rate-us strings and a Level array
 * read from Level items inside a Levels element.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
 
[XmlRoot("LevelsContainer")]
public class LevelsContainer {
    [XmlElement("Title")]
    public string title;
    [XmlElement("RateUsAndroid")]
    public string rateUsAn;
    [XmlElement("RateUsIOs")]
    public string rateUsIOs;
    [XmlArray("Levels"), XmlArrayItem("Level")]
    public Level [] levels;
}
