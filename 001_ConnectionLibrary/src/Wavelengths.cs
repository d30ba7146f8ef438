/*
 * Turns a light wavelength in nanometres into an approximate display colour with a chosen alpha.
 * Wavelengths builds red, green and blue from straight-line ramps in integer arithmetic.
 * Wavelengths_II uses piecewise float ranges, dims the ends of the visible band and applies a 0.8
 * power. In both classes the float alpha overload maps 0 to 1 onto 0 to 255 by truncation, so 0.5
 * gives 127. The uint overload packs the channels into one ARGB integer for Color.FromArgb.
 */
using System;
using System.Linq;
using System.Drawing;

namespace ConnectionLibrary
{
    public static class Wavelengths
    {
        public enum DDL_Wavelengths { DDL_375 = 375, DDL_405 = 405, DDL_445 = 445, DDL_473 = 473, DDL_488 = 488, DDL_640 = 640, DDL_660 = 660, DDL_785 = 785 }

        public static Color ToColor(uint wavelength)
        { 
            return ToColor(wavelength, (uint)255); 
        }

        public static Color ToColor(uint wavelength, float alpha)
        { 
            return ToColor(wavelength, (uint)(255 * alpha)); 
        }

        /// <summary>
        /// At 400 nm red is 255 − 2550/45 = 199 after integer division, green is 0 and blue is 255.
        /// The two red ramps never overlap: the first is zero from 435 nm up and the second is zero
        /// up to 505 nm, so their sum stays within 255.
        /// </summary>
        public static Color ToColor(uint wavelength, uint alpha) // http://www.codeproject.com/KB/recipes/Wavelength_to_RGB.aspx
        {
            // Red is the falling blue-end ramp plus the rising ramp from 505 to 580 nm. Green is
            // the lower of its rising ramp (435 to 490 nm) and its falling ramp (580 to 645 nm).
            uint r = Interp(wavelength, 390, 255, 435, 0) + Interp(wavelength, 505, 0, 580, 255),
                 g = Math.Min(Interp(wavelength, 435, 0, 490, 255), Interp(wavelength, 580, 255, 645, 0)),
                 b = Interp(wavelength, 490, 255, 510, 0);

            int ARGB = (int)alpha << 24 | (int)r << 16 | (int)g << 8 | (int)b;

            return Color.FromArgb(ARGB);
        }

        /// <summary>
        /// Returns loy at or below lox and hiy at or above hix, so each ramp stays flat outside its
        /// range.
        /// </summary>
        public static uint Interp(uint w, uint lox, uint loy, uint hix, uint hiy)
        {
            if (w <= lox) return loy;
            if (w >= hix) return hiy;
            // Signed arithmetic, so a falling ramp (hiy below loy) does not wrap. For example 0 at
            // 435 to 255 at 490 gives 255×35/55 = 162 at 470.
            return (uint)((int)loy + ((int)hiy - (int)loy) * (int)(w - lox) / (int)(hix - lox));
        }
    }

    public static class Wavelengths_II // http://stackoverflow.com/questions/436847/true-color-rendering-of-light-wavelengths-based-on-psychophysics
    {
        public static Color ToColor(uint wavelength)
        { 
            return ToColor(wavelength, (uint)255); 
        }

        public static Color ToColor(uint wavelength, float alpha) 
        { 
            return ToColor(wavelength, (uint)(255 * alpha)); 
        }

        public static Color ToColor(uint wavelength, uint alpha)
        {
          float fr, fb, fg;

          // Shared endpoints such as 440 or 580 nm are handled by the earlier branch, because the
          // tests run in order.
          if (380 <= wavelength && wavelength <= 440) // 60 nm range
          {
              fr = -1f * ((float)wavelength - 440f) / (440f - 380f);
              fg = 0;
              fb = 1;
          }
          else if (440 <= wavelength && wavelength <= 490) // 50 nm range
          {
              fr = 0f;
              fg = ((float)wavelength - 440f) / (490f - 440f);
              fb = 1f;
          }
          else if (490 <= wavelength && wavelength <= 510) // 20 nm (overlap into above's end, below's start)
          {
              fr = 0f;
              fg = 1f;
              fb = -1f * ((float)wavelength - 510f) / (490f - 510f);
          }
          else if (510 <= wavelength && wavelength <= 580) // 70 nm
          {
              // Ramps red up from 510 to 580 nm while green stays at 1.
              fr = ((float)wavelength - 510f) / (580f - 510f);
              fg = 1f;
              fb = 0f;
          }
          else if (580 <= wavelength && wavelength <= 645) // 65 nm
          {
              fr = 1f;
              fg = -1f * ((float)wavelength - 645f) / (645f - 580f);
              fb = 0f;
          }
          else if (645 <= wavelength && wavelength <= 780) // 135 nm
          {
              fr = 1f;
              fg = 0f;
              fb = 0f;
          }
          else
          {
              fr = 0f;
              fg = 0f;
              fb = 0f;
          }

          float factor;
          // Dims toward both ends of the visible range. The factor is 1 from 420 to 700 nm and
          // falls to 0.3 at 380 and 780 nm; at 740 nm it is 0.3 + 0.7 × 40/80 = 0.65.
          if (wavelength > 700)
          {
              factor = 0.3f + 0.7f * (780f - ((float)wavelength)) / (780f - 700f);
          }
          else if (wavelength < 420)
          {
              factor = 0.3f + 0.7f * (((float)wavelength) - 380f) / (420f - 380f);
          }
          else
          {
              factor = 1.0f;
          }

          // At 740 nm red is 255 × 0.65^0.8, about 180, while green and blue are 0. Outside 380 to
          // 780 nm every channel is 0, giving black at the chosen alpha.
          uint R = (byte)(255d * Math.Pow(fr * factor, 0.8f));
          uint G = (byte)(255d * Math.Pow(fg * factor, 0.8f));
          uint B = (byte)(255d * Math.Pow(fb * factor, 0.8f));

          int ARGB = (int)alpha << 24 | (int)R << 16 | (int)G << 8 | (int)B;

          return Color.FromArgb(ARGB);
        }
    }
} // namespace ConnectionLibrary
