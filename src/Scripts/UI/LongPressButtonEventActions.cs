using UnityEngine;
using UnityEngine.EventSystems;

public interface ILongPressHandler
{
    bool Enabled { get; set; }
}
