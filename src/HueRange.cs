/// <summary>
/// Turns a position into an opaque color at full saturation and brightness. The hue is interpolated
/// between the start and end hues, which default to the whole 0 to 360 wheel.
/// </summary>
public sealed class HueRange : GradientStops
{
	private float startHue;
	private float endHue;

	public HueRange(float startHue = 0f, float endHue = 360f)
	{
		SetStartHue(startHue);
		SetEndHue(endHue);
	}

	public float GetStartHue() => startHue;

	public void SetStartHue(float value) => startHue = value;

	public float GetEndHue() => endHue;

	public void SetEndHue(float value) => endHue = value;

	public Brush2 GetColorAt(float position)
	{
		float span = GetEndHue() - GetStartHue();
		// Example: start 300, end 420 and position 0.5 give 360, which wraps to 0. A negative
		// remainder is moved up by 360.
		float hue = (GetStartHue() + span * position) % 360f;
		if (hue < 0f)
			hue += 360f;
		return ColorConverter2.FromHsv(hue, 1f, 1f, 255);
	}
}
