/*
 * Keeps one colour per layout slot inside a bounding rectangle. Rebuild clears the map and fills
 * it from the abstract BuildVertex. Refresh then replaces each entry with ApplyEffects, which runs
 * the transform list in order and scales two colour values by clamped X and Y factors. Rebuild
 * must therefore run before Refresh has anything to work on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

public abstract class GeometryLayer : TaskScheduler<IGradient>, IGradient, ICopyable<IGradient>
{
    private AnchorPoint _anchor;

    private float _scaleX;

    private float _scaleY;

    private RectangleF _bounds;

    private readonly IList<ColorTransform> _layers = new List<ColorTransform>();

    private readonly Dictionary<LayoutSlot, Brush2> _vertexMap = new Dictionary<LayoutSlot, Brush2>();

    /// <summary>
    /// Defaults of 1 leave colours unscaled; the setters store any value, and clamping happens only
    /// when effects are applied.
    /// </summary>
    protected GeometryLayer(float scaleX = 1f, float scaleY = 1f)
    {
        SetScaleX(scaleX);
        SetScaleY(scaleY);
    }

    protected abstract Brush2 BuildVertex(RectangleF bounds, LayoutSlot slot);

    public AnchorPoint GetAnchor()
    {
        return _anchor;
    }

    public void SetAnchor(AnchorPoint anchor)
    {
        _anchor = anchor;
    }

    public float GetScaleX()
    {
        return _scaleX;
    }

    public void SetScaleX(float value)
    {
        _scaleX = value;
    }

    public float GetScaleY()
    {
        return _scaleY;
    }

    public void SetScaleY(float value)
    {
        _scaleY = value;
    }

    public IList<ColorTransform> GetLayers()
    {
        return _layers;
    }

    public RectangleF GetBounds()
    {
        return _bounds;
    }

    protected void SetBounds(RectangleF bounds)
    {
        _bounds = bounds;
    }

    public Dictionary<LayoutSlot, Brush2> GetVertexMap()
    {
        return _vertexMap;
    }

    protected override IGradient GetToken()
    {
        return this;
    }

    public virtual void Rebuild(RectangleF bounds, IEnumerable<LayoutSlot> slots)
    {
        SetBounds(bounds);
        GetVertexMap().Clear();
        foreach (LayoutSlot slot in slots)
        {
            // Each built brush is wrapped in a new Brush2 before it is stored.
            GetVertexMap()[slot] = new Brush2(BuildVertex(bounds, slot));
        }
    }

    public virtual void Refresh()
    {
        // The keys are copied first so the map can be written while looping over them.
        foreach (LayoutSlot slot in GetVertexMap().Keys.ToList())
        {
            GetVertexMap()[slot] = ApplyEffects(GetVertexMap()[slot]);
        }
    }

    protected virtual Brush2 ApplyEffects(Brush2 brush)
    {
        foreach (ColorTransform transform in GetLayers())
        {
            // Transforms run in list order on the same brush before scaling.
            transform.__n0768c4129c0c2eafa5b5b421(brush);
        }

        // Scale factors are clamped to 0..1 here, so 1.5 acts as 1, -0.2 as 0, and 0.4 is kept.
        float scaleX = GetScaleX() < 0f ? 0f : GetScaleX() > 1f ? 1f : GetScaleX();
        float scaled = ColorConverter2.tzy(brush) * scaleX;
        float scaleY = GetScaleY() < 0f ? 0f : GetScaleY() > 1f ? 1f : GetScaleY();
        // The product is truncated by the byte cast: 255 × 0.3 = 76.5 gives 76.
        byte alpha = (byte)(brush.ilk() * scaleY);
        return ColorConverter2.tzz(ColorConverter2.tzw(brush), ColorConverter2.tzx(brush), scaled, alpha);
    }
}
