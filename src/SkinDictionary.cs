/*
 * Keeps a color skin dictionary in merged slot 0 and a shared common dictionary in slot 1, and
 * replaces slot 0 whenever Skin or the accent color changes. LoadSkinDictionary caches the loaded
 * skin and writes any accent color into it on every load. The attached Skin property pushes a skin
 * to every SkinDictionary in an element's resources, or merges a new one if there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using System.Windows.Controls;

using System.Windows.Markup;
using System.Runtime.CompilerServices;

public class SkinDictionary : ResourceDictionary
{
    private ColorTheme skin;
    private Nullable<Color> accentColor;
    private Uri sourceUri;
    private string name;
    private ColorTheme loadedSkin;
    private ResourceDictionary skinDictionary;
    public SkinDictionary()
    {
        // In design mode the Dark skin and the common dictionary are merged directly and no fields
        // are set, so skin and loadedSkin keep their default values.
        if (DesignModeDetector.IsInDesignMode())
        {
            MergedDictionaries.Add(ThemeDictionaries.GetSkinDictionary(ColorTheme.Dark));

            MergedDictionaries.Add(ThemeDictionaries.GetCommonDictionary());
            return;
        }

        InitializeDictionaries();
    }

    public static readonly DependencyProperty SkinProperty = DependencyProperty.RegisterAttached("Skin", typeof(ColorTheme), typeof(SkinDictionary), new PropertyMetadata(ColorTheme.Default, OnSkinChanged));

    public virtual ColorTheme Skin
    {
        get => skin;
        set
        {
            // Setting the same skin again returns here, so it never reloads or reapplies the
            // accent.
            if (skin == value) return;
            skin = value;
            UpdateSkinDictionary();
        }
    }

    private static void OnSkinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement fe)
            return;
        var s = (ColorTheme)e.NewValue;
        List<SkinDictionary> dictionaries = new();
        // Searches fe.Resources itself and every nested merged dictionary, depth first, so every
        // SkinDictionary under the element is updated.
        CollectSkinDictionaries(fe.Resources, ref dictionaries);

        if (dictionaries.Count > 0)
        {
            foreach (var l in dictionaries)
            {
                l.Skin = s;
            }
        }
        else
        {
            // With no SkinDictionary found, a new one is merged so the element still gets the
            // skin. It loads its default skin first, and the Skin setter then swaps slot 0.
            fe.Resources.MergedDictionaries.Add(new SkinDictionary { Skin = s });
        }
    }

    private static void CollectSkinDictionaries(ResourceDictionary resources, ref List<SkinDictionary> result)
    {
        if (resources is SkinDictionary themedResourceDictionary)
        {
            result.Add(themedResourceDictionary);
        }
        foreach (var r in resources.MergedDictionaries)
        {
            CollectSkinDictionaries(r, ref result);
        }
    }
    public static void SetSkin(DependencyObject dependencyObject, ColorTheme val) => dependencyObject.SetValue(SkinProperty, val);
    public static ColorTheme GetSkin(DependencyObject dependencyObject) => (ColorTheme)dependencyObject.GetValue(SkinProperty);

    public Nullable<Color> GetAccentColor() => accentColor;

    public void SetAccentColor(Nullable<Color> color)
    {
        accentColor = color;
        // Dropping the cached dictionary, whose keys earlier accents overwrote, makes the next
        // load fetch it again.
        if (color == null)
        {
            skinDictionary = null;
        }
        UpdateSkinDictionary();
    }

    public Uri GetSourceUri() => DesignModeDetector.IsInDesignMode() ? null : sourceUri;

    public void SetSourceUri(Uri uri) => sourceUri = uri;

    public string Name { get => name; set => name = value; }

    public virtual ResourceDictionary LoadSkinDictionary(ColorTheme skins)
    {
        // Fetches only when nothing is cached or the skin differs. For example, loading Dark twice
        // in a row fetches once.
        if (skinDictionary == null ||
            loadedSkin != skins)
        {
            skinDictionary = ThemeDictionaries.GetSkinDictionary(skins);
            loadedSkin = skins;
        }

        // The accent is written on every call, even into a cached dictionary.
        if (GetAccentColor() != null)
        {
            ApplyAccentColor(GetAccentColor().Value);
        }

        return skinDictionary;
    }

    public static SkinDictionary FindByName(string name, ResourceDictionary dictionary)
    {
        NameMatcher matcher = new() { ExpectedName = name };
        // A null or empty name, or a null dictionary, returns null. Only direct merged
        // dictionaries are searched, not nested ones.
        if (string.IsNullOrEmpty(matcher.ExpectedName) || dictionary == null)
        {
            return null;
        }

        return dictionary.MergedDictionaries.OfType<SkinDictionary>().FirstOrDefault(matcher.MatchesName);
    }

    public virtual ResourceDictionary GetDefaultDictionary()
    {
        return ThemeDictionaries.GetCommonDictionary();
    }

    private void InitializeDictionaries()
    {
        if (DesignModeDetector.IsInDesignMode())
            return;
        // Clearing first keeps the skin at index 0 and the common dictionary at index 1, which
        // UpdateSkinDictionary relies on.
        MergedDictionaries.Clear();
        {
            MergedDictionaries.Add(LoadSkinDictionary(Skin));
            MergedDictionaries.Add(GetDefaultDictionary());
            return;
        }
    }

    private void ApplyAccentColor(Color color)
    {
        skinDictionary["BlendColorKey"] = color;
        skinDictionary["BlendColorBrushKey"] = new SolidColorBrush(color);
        skinDictionary["TextColorKey"] = color;
        skinDictionary["WarColorBrushKey"] = new SolidColorBrush(color);
    }

    private void UpdateSkinDictionary()
    {
        // Assumes slot 0 exists and holds the skin dictionary.
        MergedDictionaries[0] = LoadSkinDictionary(Skin);
    }

    private sealed class NameMatcher
    {
        public string ExpectedName;

        internal bool MatchesName(SkinDictionary skinDictionary)
        {
            bool result = object.Equals(skinDictionary.Name, ExpectedName);

            return result;
        }
    }
}
