/*
 * A single static string-to-int map shared program-wide, null until assigned.
 */
using System.Collections.Generic;

internal class LookupTables
{
    internal static Dictionary<string, int> IndexByName;
}
