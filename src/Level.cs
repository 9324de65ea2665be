/*
 * Maps one XML level: question text, its Answers list, and the Correct number matched against
 * 1-based button numbers.
 */
using System.Xml.Serialization;

public class Level 
{
    [XmlElement("Question")]
    public string question;

    [XmlArray("Answers")][XmlArrayItem("Answer")]
    public string[] answers;

    [XmlElement("Correct")]
    public int solution;
}
