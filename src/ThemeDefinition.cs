/*
 * Keeps a theme as plain JSON-bound values: colour strings, two mode switches and raw image bytes.
 * These are turned into WPF objects only on demand. System.Text.Json fills the stored properties
 * under the keys named in their attributes. The JsonIgnore brush and image properties are never
 * serialized and build a new object from the current stored value on every read.
 */
#nullable enable
using System.Text.Json.Serialization;
using System.Windows.Media;
using System.Windows.Media.Imaging;

internal sealed class ThemeDefinition {
	private string backgroundColor;
	private string foregroundColor;
	private string secondaryForegroundColor;
	private string tertiaryForegroundColor;
	private bool requiresDarkMode;
	private bool forceLightOrDarkMode;
	private byte[] backgroundImage;

	[JsonPropertyName("BackgroundBrush")]
	public string BackgroundColor {
		get => backgroundColor;
		set => backgroundColor = value;
	}

	[JsonIgnore]
	public SolidColorBrush? BackgroundSolidBrush {
		// A null or empty string gives null. Any other text is parsed by WPF's ColorConverter, so
		// named colours and hex forms such as #FF202020 work, and text it cannot parse makes the
		// getter throw. The other three brush properties follow the same rule.
		get {
			if (string.IsNullOrEmpty(BackgroundColor)) {
				return null;
			}
			return new SolidColorBrush((Color)ColorConverter.ConvertFromString(BackgroundColor));
		}
	}

	[JsonPropertyName("ForegroundBrush")]
	public string ForegroundColor {
		get => foregroundColor;
		set => foregroundColor = value;
	}

	[JsonIgnore]
	public SolidColorBrush? ForegroundSolidBrush {
		get {
			if (string.IsNullOrEmpty(ForegroundColor)) {
				return null;
			}
			return new SolidColorBrush((Color)ColorConverter.ConvertFromString(ForegroundColor));
		}
	}

	[JsonPropertyName("ForegroundBrush2")]
	public string SecondaryForegroundColor {
		get => secondaryForegroundColor;
		set => secondaryForegroundColor = value;
	}

	[JsonIgnore]
	public SolidColorBrush? SecondaryForegroundSolidBrush {
		get {
			if (string.IsNullOrEmpty(SecondaryForegroundColor)) {
				return null;
			}
			return new SolidColorBrush((Color)ColorConverter.ConvertFromString(SecondaryForegroundColor));
		}
	}

	[JsonPropertyName("ForegroundBrush3")]
	public string TertiaryForegroundColor {
		get => tertiaryForegroundColor;
		set => tertiaryForegroundColor = value;
	}

	[JsonIgnore]
	public SolidColorBrush? TertiaryForegroundSolidBrush {
		get {
			if (string.IsNullOrEmpty(TertiaryForegroundColor)) {
				return null;
			}
			return new SolidColorBrush((Color)ColorConverter.ConvertFromString(TertiaryForegroundColor));
		}
	}

	[JsonPropertyName("RequiresDarkMode")]
	public bool RequiresDarkMode {
		get => requiresDarkMode;
		set => requiresDarkMode = value;
	}

	[JsonPropertyName("ForceLightOrDarkMode")]
	public bool ForceLightOrDarkMode {
		get => forceLightOrDarkMode;
		set => forceLightOrDarkMode = value;
	}

	/// <summary>
	/// System.Text.Json reads and writes a byte array as a Base64 string, so a theme file stores
	/// the picture that way.
	/// </summary>
	[JsonPropertyName("BackgroundImage")]
	public byte[] BackgroundImage {
		get => backgroundImage;
		set => backgroundImage = value;
	}

	[JsonIgnore]
	public ImageSource? BackgroundImageSource {
		// A null array and a zero-length array both give null, so only non-empty bytes ever reach
		// ImageService.DecodeBitmap.
		get {
			if (BackgroundImage == null) {
				return null;
			}
			if (BackgroundImage.Length == 0) {
				return null;
			}
			BitmapSource image = ImageService.DecodeBitmap(BackgroundImage);
			return image;
		}
	}
}
