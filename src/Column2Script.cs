using UnityEngine;

/// <summary>
/// The second column of a frame behaves as the first.
/// </summary>
public class Column2Script : Column1Script {
}
