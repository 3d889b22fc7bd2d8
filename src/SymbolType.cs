/*
 * Symbol IDs nested in a MonoBehaviour. SYMBOL_SCATTER and SYMBOL_BOUNS both have the value 1.
 */
using UnityEngine;

public class SymbolType : MonoBehaviour
{
    public enum SymbolID
    {
        SYMBOL_WILD = 0,
        SYMBOL_SCATTER = 1,
        SYMBOL_BOUNS = 1,
        SYMBOL_S1 = 2
    }
}
