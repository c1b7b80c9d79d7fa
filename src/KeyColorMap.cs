using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class KeyColorMap
{
  private Dictionary<KeyCode, Color> colors = new Dictionary<KeyCode, Color>();

  public KeyColorMap()
  {
    foreach (KeyCode key in Enum.GetValues(typeof (KeyCode)))
      this.colors.Add(key, Color.Transparent);
  }

  public Color this[KeyCode key]
  {
    get
    {
      Color color;
      if (this.colors.TryGetValue(key, out color))
        return color;
      return Color.Transparent;
    }
    set
    {
      this.colors[key] = value;
    }
  }

  public void SendColorsToKeyboard()
  {
    foreach (KeyValuePair<KeyCode, Color> pair in this.colors.Where(entry => entry.Value != Color.Transparent))
    {
      (KeyCode key, Color color) = pair;
      int red = ColorComponentConverter.ToComponent(color.R);
      int green = ColorComponentConverter.ToComponent(color.G);
      int blue = ColorComponentConverter.ToComponent(color.B);
      NativeBridge.CheckQuad((int) key, red, green, blue);
    }
  }
}
