/*
 * SQLite row class for one record of nMoves, Time and Scores, keyed by an auto-incremented integer
 * Id.
 */
using System.Xml.Serialization;
using uFrame.IOC;
using uFrame.Kernel;
using SQLite4Unity3d;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

public class PlayerFreeCellClassicData
{
    [PrimaryKey]
    [AutoIncrement]
    public int Id { get; set; }

    public int nMoves { get; set; }

    public int Time { get; set; }

    public int Scores { get; set; }
}
