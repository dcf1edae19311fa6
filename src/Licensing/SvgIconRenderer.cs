/*
 * Turns a small SVG icon string into a WPF element tinted with a given color, or returns null when
 * nothing drawable is found. Render matches shape elements and text elements with regular
 * expressions, hands each match's attribute text to ParseAttributes, and dispatches on the tag
 * name to one Create method per supported shape. Those builders read values through GetNumber and
 * GetBrush and share ApplyStroke for outline settings. Every element is placed on a fixed 48×48
 * Canvas, which a Viewbox then scales to the requested size.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Resources;

namespace Licensing
{
    internal static class SvgIconRenderer
    {
        /// <summary>
        /// The canvas keeps a 48×48 coordinate space whatever size is requested; the Viewbox scales
        /// it uniformly, so size 44 draws every coordinate at 44/48 of its value.
        /// </summary>
        public static UIElement Render(string svg, Color color, double size = 44.0)
        {
            Canvas canvas = new Canvas
            {
                Width = 48.0,
                Height = 48.0
            };
            if (!string.IsNullOrWhiteSpace(svg))
            {
                // The color's red, green and blue bytes are formatted into a string, which
                // ParseAttributes puts in place of one marker attribute value so that marked parts
                // take the caller's color.
                string hex = string.Format(StringCache.GetString661(), color.R, color.G, color.B);
                // The replacement runs on the whole text before any matching, so both regex passes
                // see the same normalized content.
                string svgContent = svg.Replace(StringCache.GetString871(), StringCache.GetString564());
                Regex regex = new Regex(StringCache.SvgShapePattern(), RegexOptions.Singleline);
                foreach (Match item in regex.Matches(svgContent))
                {
                    // Group 1 of the shape pattern is the tag name and group 2 is its raw
                    // attribute text.
                    Dictionary<string, string> attrs = ParseAttributes(item.Groups[2].Value, hex);
                    UIElement uIElement = null;
                    string value = item.Groups[1].Value;
                    if (value == StringCache.CircleTag())
                    {
                        uIElement = CreateCircle(attrs);
                    }
                    else if (value == StringCache.LineTag())
                    {
                        uIElement = CreateLine(attrs);
                    }
                    else if (value == StringCache.PolygonTag())
                    {
                        uIElement = CreatePolygon(attrs);
                    }
                    else if (value == StringCache.RectTag())
                    {
                        uIElement = CreateRectangle(attrs);
                    }
                    else if (value == StringCache.PathTag())
                    {
                        uIElement = CreatePath(attrs);
                    }
                    // Tags that match no known name, and builders that return null, add nothing to
                    // the canvas.
                    if (uIElement != null)
                    {
                        canvas.Children.Add(uIElement);
                    }
                }
                // Text is collected in a second pass after all shapes, so text elements are always
                // drawn above shapes whatever their order in the source; here group 1 is the
                // attribute text and group 2 the inner content.
                Regex regex2 = new Regex(StringCache.SvgTextPattern(), RegexOptions.Singleline);
                foreach (Match item2 in regex2.Matches(svgContent))
                {
                    UIElement uIElement2 = CreateText(ParseAttributes(item2.Groups[1].Value, hex), item2.Groups[2].Value);
                    if (uIElement2 != null)
                    {
                        canvas.Children.Add(uIElement2);
                    }
                }
            }
            // An empty or whitespace input, or one with no usable elements, returns null instead
            // of an empty Viewbox.
            if (canvas.Children.Count == 0)
            {
                return null;
            }
            return new Viewbox
            {
                Width = size,
                Height = size,
                Stretch = Stretch.Uniform,
                Child = canvas
            };
        }

        /// <summary>
        /// Keys are compared without regard to case, and when a name occurs twice the later value
        /// wins. A value equal to the marker string is swapped for the tint color string.
        /// </summary>
        private static Dictionary<string, string> ParseAttributes(string text, string hex)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match item in new Regex(StringCache.SvgAttributePattern()).Matches(text))
            {
                string value = item.Groups[2].Value;
                if (value == StringCache.GetText125())
                {
                    value = hex;
                }
                dictionary[item.Groups[1].Value] = value;
            }
            return dictionary;
        }

        /// <summary>
        /// Returns the fallback when the attribute is missing or does not parse as an
        /// invariant-culture number; NumberStyles.Any also accepts signs, exponents and thousands
        /// separators.
        /// </summary>
        private static double GetNumber(Dictionary<string, string> attrs, string name, double fallback = 0.0)
        {
            if (attrs.TryGetValue(name, out var value) && double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }
            return fallback;
        }

        /// <summary>
        /// Null means "no brush". It is returned for a missing attribute, for one sentinel value,
        /// and for any string ColorConverter cannot read, so a bad color never stops the icon from
        /// rendering.
        /// </summary>
        private static Brush GetBrush(Dictionary<string, string> attrs, string name)
        {
            if (!attrs.TryGetValue(name, out var value) || value == StringCache.GetText3())
            {
                return null;
            }
            try
            {
                return new SolidColorBrush((Color)ColorConverter.ConvertFromString(value));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stroke is null when no stroke color is given, and thickness defaults to 1.
        /// </summary>
        private static void ApplyStroke(Shape shape, Dictionary<string, string> attrs)
        {
            shape.Stroke = GetBrush(attrs, StringCache.StrokeAttribute());
            shape.StrokeThickness = GetNumber(attrs, StringCache.StrokeWidthAttribute(), 1.0);
            if (attrs.TryGetValue(StringCache.StrokeDashArrayAttribute(), out var value))
            {
                // The dash list is split on spaces and commas, and tokens that do not parse are
                // dropped; "4, 2 x" gives {4, 2}. If no token parses, the dash array is left unset
                // and the line stays solid.
                DoubleCollection doubleCollection = new DoubleCollection();
                string[] array = value.Split(new char[2]
                {
                    ' ',
                    ','
                }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in array)
                {
                    if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
                    {
                        doubleCollection.Add(result);
                    }
                }
                if (doubleCollection.Count > 0)
                {
                    shape.StrokeDashArray = doubleCollection;
                }
            }
            // Caps and joins become round only for an exact match with the round value; anything
            // else leaves the WPF defaults.
            if (attrs.TryGetValue(StringCache.StrokeLineCapAttribute(), out var value2) && value2 == StringCache.RoundValue())
            {
                shape.StrokeStartLineCap = PenLineCap.Round;
                shape.StrokeEndLineCap = PenLineCap.Round;
            }
            if (attrs.TryGetValue(StringCache.StrokeLineJoinAttribute(), out var value3) && value3 == StringCache.RoundValue())
            {
                shape.StrokeLineJoin = PenLineJoin.Round;
            }
        }

        /// <summary>
        /// The circle attributes give a center and radius, but WPF places an Ellipse by its
        /// top-left corner: center (24, 24) with radius 10 gives a 20×20 ellipse at left 14, top
        /// 14.
        /// </summary>
        private static UIElement CreateCircle(Dictionary<string, string> attrs)
        {
            double num = GetNumber(attrs, StringCache.CenterXAttribute());
            double num2 = GetNumber(attrs, StringCache.CenterYAttribute());
            double num3 = GetNumber(attrs, StringCache.RadiusAttribute());
            Ellipse ellipse = new Ellipse
            {
                Width = num3 * 2.0,
                Height = num3 * 2.0,
                Fill = GetBrush(attrs, StringCache.FillAttribute())
            };
            ApplyStroke(ellipse, attrs);
            Canvas.SetLeft(ellipse, num - num3);
            Canvas.SetTop(ellipse, num2 - num3);
            return ellipse;
        }

        /// <summary>
        /// Line coordinates are already in canvas space, so no Canvas.SetLeft or SetTop is needed;
        /// missing endpoints default to 0.
        /// </summary>
        private static UIElement CreateLine(Dictionary<string, string> attrs)
        {
            Line line = new Line
            {
                X1 = GetNumber(attrs, StringCache.X1Attribute()),
                Y1 = GetNumber(attrs, StringCache.Y1Attribute()),
                X2 = GetNumber(attrs, StringCache.X2Attribute()),
                Y2 = GetNumber(attrs, StringCache.Y2Attribute())
            };
            ApplyStroke(line, attrs);
            return line;
        }

        /// <summary>
        /// Without the points attribute no polygon is built.
        /// </summary>
        private static UIElement CreatePolygon(Dictionary<string, string> attrs)
        {
            if (!attrs.TryGetValue(StringCache.PointsAttribute(), out var value))
            {
                return null;
            }
            Polygon polygon = new Polygon
            {
                Fill = GetBrush(attrs, StringCache.FillAttribute())
            };
            ApplyStroke(polygon, attrs);
            MatchCollection matchCollection = Regex.Matches(value, StringCache.NumberPattern());
            // Numbers are taken in x,y pairs, and a trailing unpaired number is ignored: "1,2 3,4
            // 5" gives two points.
            for (int i = 0; i + 1 < matchCollection.Count; i += 2)
            {
                polygon.Points.Add(new Point(double.Parse(matchCollection[i].Value, CultureInfo.InvariantCulture), double.Parse(matchCollection[i + 1].Value, CultureInfo.InvariantCulture)));
            }
            return polygon;
        }

        private static UIElement CreateRectangle(Dictionary<string, string> attrs)
        {
            double num = GetNumber(attrs, StringCache.XAttribute());
            double num2 = GetNumber(attrs, StringCache.YAttribute());
            double num3 = GetNumber(attrs, StringCache.WidthAttribute());
            double num4 = GetNumber(attrs, StringCache.HeightAttribute());
            // A single corner radius is used for both RadiusX and RadiusY.
            double num5 = GetNumber(attrs, StringCache.CornerRadiusAttribute());
            Rectangle rectangle = new Rectangle
            {
                Width = num3,
                Height = num4,
                RadiusX = num5,
                RadiusY = num5,
                Fill = GetBrush(attrs, StringCache.FillAttribute())
            };
            ApplyStroke(rectangle, attrs);
            Canvas.SetLeft(rectangle, num);
            Canvas.SetTop(rectangle, num2);
            return rectangle;
        }

        private static UIElement CreateText(Dictionary<string, string> attrs, string text)
        {
            // Text that is empty after trimming produces no element.
            text = (text ?? StringCache.GetText62()).Trim();
            if (text.Length == 0)
            {
                return null;
            }
            // Font size defaults to 16, and the fill defaults to white when no usable brush is
            // found.
            double num = GetNumber(attrs, StringCache.FontSizeAttribute(), 16.0);
            TextBlock textBlock = new TextBlock
            {
                Text = text,
                FontSize = num,
                FontFamily = new FontFamily(StringCache.GetText263()),
                Foreground = (GetBrush(attrs, StringCache.FillAttribute()) ?? Brushes.White)
            };
            textBlock.FontWeight = ((attrs.TryGetValue(StringCache.FontWeightAttribute(), out var value) && value == StringCache.BoldValue()) ? FontWeights.Bold : FontWeights.Normal);
            // Measuring with unbounded space yields the text's natural width, which anchor
            // alignment needs before layout has run.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double width = textBlock.DesiredSize.Width;
            double num2 = GetNumber(attrs, StringCache.XAttribute());
            double num3 = GetNumber(attrs, StringCache.YAttribute());
            string value2;
            string value3 = (attrs.TryGetValue(StringCache.TextAnchorAttribute(), out value2) ? value2 : StringCache.StartValue());
            // A middle anchor centers the text on x and an end anchor right-aligns it; any other
            // value is left-aligned. With x = 24 and width 20, middle gives left 14 and end gives
            // left 4.
            double num4 = ((value3 == StringCache.MiddleValue()) ? (num2 - width / 2.0) : ((!(value3 == StringCache.EndValue())) ? num2 : (num2 - width)));
            // The y attribute is treated as a baseline, and the top is moved up by 0.82 of the
            // font size: y = 30 at size 16 gives top 16.88.
            double num5 = num3 - num * 0.82;
            Canvas.SetLeft(textBlock, num4);
            Canvas.SetTop(textBlock, num5);
            return textBlock;
        }

        /// <summary>
        /// Path data is read with WPF's geometry mini-language parser.
        /// </summary>
        private static UIElement CreatePath(Dictionary<string, string> attrs)
        {
            if (!attrs.TryGetValue(StringCache.PathDataAttribute(), out var value))
            {
                return null;
            }
            try
            {
                Path path = new Path
                {
                    Data = Geometry.Parse(value),
                    Fill = GetBrush(attrs, StringCache.FillAttribute())
                };
                ApplyStroke(path, attrs);
                return path;
            }
            catch
            {
                return null;
            }
        }
    }
}
