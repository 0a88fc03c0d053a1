using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Json;
using SQLite4Unity3d;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Models;
using uFrame.MVVM.Events;
using uFrame.MVVM.Commands;
using uFrame.Serialization;

public class PlayerFreeCellClassicData
{
    /// <summary>
    /// The database assigns Id on insert, so several results can be stored for the same game.
    /// </summary>
    [PrimaryKey]
    [AutoIncrement]
    public int Id { get; set; }

    public int nMoves { get; set; }

    public int Time { get; set; }

    public int Scores { get; set; }
}
