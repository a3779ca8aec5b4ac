/*
 * Finds the smallest listed glyph size that can hold a requested size. GetClosestSize scores every
 * entry in the fixed table with CalculateDistance and keeps the lowest score, returning (-1, -1)
 * when no entry is at least as wide and as tall as the request.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Dorrador.App.UnicView.Tools.FontGenerator
{
  public class RdSizeAproximator
  {
    /// <summary>
    /// Order matters: when two entries score the same, the one later in this list is returned.
    /// </summary>
    private static List<Size> RdSizes = new List<Size>()
    {
      new Size(8, 8),
      new Size(6, 12),
      new Size(8, 16),
      new Size(12, 24),
      new Size(16, 32),
      new Size(20, 40),
      new Size(24, 48),
      new Size(28, 58),
      new Size(32, 64),
      new Size(12, 12),
      new Size(16, 16),
      new Size(24, 24),
      new Size(32, 32),
      new Size(40, 40),
      new Size(48, 48),
      new Size(56, 56),
      new Size(64, 64),
      new Size(40, 80),
      new Size(48, 96),
      new Size(56, 112),
      new Size(64, 128),
      new Size(80, 80),
      new Size(96, 96),
      new Size(112, 112),
      new Size(128, 128),
      new Size(6, 8),
      new Size(8, 10),
      new Size(8, 12),
      new Size(100, 200),
      new Size(200, 200),
      new Size(64, 48)
    };

    public static Size GetClosestSize(Size size)
    {
      Size closestSize = new Size(-1, -1);
      int minDist = 1000;
      foreach (var rdSize in RdSizes)
      {
        int dist = CalculateDistance(size, rdSize);
        // A negative score means the entry is too small and is skipped; because the test is <=, a
        // later entry replaces an earlier one with an equal score.
        if (dist >= 0 && dist <= minDist)
        {
          minDist = dist;
          closestSize = rdSize;
        }
      }

      return closestSize;
    }

    /// <summary>
    /// Returns -1 if the candidate is narrower or shorter than the fixed size, otherwise the total
    /// excess width plus height; for 10x20, 12x24 scores 2 + 4 = 6 and is the best fit.
    /// </summary>
    private static int CalculateDistance(Size fixedSize, Size candidateSize)
    {
      
      if (candidateSize.Width < fixedSize.Width)
      {
        return -1;
      }

      if (candidateSize.Height < fixedSize.Height)
      {
        return -1;
      }

      int wdDist = candidateSize.Width - fixedSize.Width;
      int htDist = candidateSize.Height - fixedSize.Height;
      return wdDist + htDist;
    }


  }
}
