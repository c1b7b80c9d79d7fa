/*
 * Several resource dictionaries that point at one URI share a single load. At runtime the first
 * instance for a URI loads it and records itself in a static cache, and later instances merge that
 * first instance instead of loading again. In the designer the cache is skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace App.Trainers;

public sealed class CachedResourceDictionary : ResourceDictionary
{
    public static Dictionary<Uri, ResourceDictionary> LoadedDictionaries = new();

    private Uri? sourceUri;

    public Uri? SourceUri
    {
        get
        {
            if (!DesignTimeHelper.IsInDesignMode())
            {
                // At runtime the stored URI is returned, because instances that reuse the cache
                // never set base.Source.
                return sourceUri;
            }

            return base.Source;
        }
        set
        {
            if (value == null)
            {
                return;
            }

            if (DesignTimeHelper.IsInDesignMode())
            {
                base.Source = value;
            }
            else
            {
                sourceUri = value;
                if (!LoadedDictionaries.ContainsKey(value))
                {
                    base.Source = value;
                    LoadedDictionaries.Add(value, this);
                }
                else
                {
                    MergedDictionaries.Add(LoadedDictionaries[value]);
                }
            }
        }
    }
}
