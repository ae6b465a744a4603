using UnityEngine;

/// <summary>
/// The last tutorial words, which start transparent and fade in as FirstWordSript2's do.
/// </summary>
public class FirstWordSript3 : FirstWordSript2 {
}
