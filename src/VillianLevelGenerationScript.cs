/*
 * Defines the shape of a level description read with XmlSerializer: a Level root holding one
 * BasicSett element of settings and one OneSet element with a list of position strings. The
 * attribute name strings, not the C# field names, must match the XML exactly, so a field can be
 * renamed freely but changing a name string stops that element from being read.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRootAttribute("Level")]
public class LevelInfo
{
	[XmlElementAttribute("BasicSett")]
	public BasicSet      basicSetOne;

	[XmlElementAttribute("OneSet")]
	public OneSet        OneSingleSet;
}

public class OneSet
{
    /// <summary>
    /// Reads a Positions element with one Position child per entry; with no Positions element the
    /// array stays null.
    /// </summary>
    [XmlArrayAttribute("Positions"), XmlArrayItemAttribute("Position")]
    public string[] lstPositions;
}

/// <summary>
/// Only the three counts are ints, and text in them that is not a whole number makes deserializing
/// fail; every flag and position is kept as raw text for the caller to parse.
/// </summary>
public class BasicSet
{
    [XmlElementAttribute("Nomber")]
    public int noomber;

    [XmlElementAttribute("EnemyNom")]
    public int enemynum;

    [XmlElementAttribute("DiamondNom")]
    public int diamondnum;
    
    [XmlElementAttribute("BlockType")]
    public string blocktype;

    [XmlElementAttribute("Borders")]
    public string borders;

    [XmlElementAttribute("ExitLocation")]
    public string exitlocation;

    [XmlElementAttribute("PlayerPosition1")]
    public string playerposition1;

    [XmlElementAttribute("PlayerPosition2")]
    public string playerposition2;

    [XmlElementAttribute("FreeSpaces1")]
    public string freespaces1;

    [XmlElementAttribute("FreeSpaces2")]
    public string freespaces2;

    [XmlElementAttribute("FreeSpaces3")]
    public string freespaces3;

    [XmlElementAttribute("FreeSpaces4")]
    public string freespaces4;

    [XmlElementAttribute("CagePosition1")]
    public string cageposition1;

    [XmlElementAttribute("PropPosition1")]
    public string propposition1;

    [XmlElementAttribute("PropPosition2")]
    public string propposition2;

    [XmlElementAttribute("PropPosition3")]
    public string propposition3;
    
    [XmlElementAttribute("IsCagePresent")]
    public string iscageinlevel;

    [XmlElementAttribute("IsProp1Present")]
    public string isprop1inlevel;

    [XmlElementAttribute("IsProp2Present")]
    public string isprop2inlevel;

    [XmlElementAttribute("IsProp3Present")]
    public string isprop3inlevel;

    [XmlElementAttribute("IsTimerPresent")]
    public string istimerinlevel;

    [XmlElementAttribute("IsSpecialLevel1")]
    public string isspeciallevel1;

    [XmlElementAttribute("IsSpecialLevel2")]
    public string isspeciallevel2;

    [XmlElementAttribute("IsSpecialLevel3")]
    public string isspeciallevel3;
}
