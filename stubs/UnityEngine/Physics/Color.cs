// Engine stand-in (Unity): Color (float RGBA) and Color32 (byte RGBA).
using System;
using System.Globalization;

namespace UnityEngine {

public partial struct Color : IEquatable<Color> {
  public float r, g, b, a;
  public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

  public static Color white => new Color(1, 1, 1, 1);
  public static Color green => new Color(0, 1, 0, 1);

  /// <summary>
  /// Here each channel may differ by less than 1e-5; Unity instead checks the squared length of the
  /// four-channel difference against 1e-10.
  /// </summary>
  public static bool operator ==(Color x, Color y) => MathF.Abs(x.r - y.r) < 1e-5f && MathF.Abs(x.g - y.g) < 1e-5f && MathF.Abs(x.b - y.b) < 1e-5f && MathF.Abs(x.a - y.a) < 1e-5f;
  public static bool operator !=(Color x, Color y) => !(x == y);
  public bool Equals(Color o) => r == o.r && g == o.g && b == o.b && a == o.a;
  public override bool Equals(object o) => o is Color c && Equals(c);
  public override int GetHashCode() => HashCode.Combine(r, g, b, a);
  public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public partial struct Color32 : IEquatable<Color32> {
  public byte r, g, b, a;
  public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
  static byte B(float f) => (byte)MathF.Round(Mathf.Clamp01(f) * 255f);
  public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
  public bool Equals(Color32 o) => r == o.r && g == o.g && b == o.b && a == o.a;
  public override bool Equals(object o) => o is Color32 c && Equals(c);
  public override int GetHashCode() => HashCode.Combine(r, g, b, a);
  public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}
}
