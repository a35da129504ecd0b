/*
 * Resolution kinds, List 1 and Range implicitly 2, read from the capability JSON.
 */
using System;
using System.Collections.Generic;

namespace midaTra.Plugins.AntiPaper.Enums
{
    public enum ResolutionTypes
    {
        List = 1,
        Range
    }
}
