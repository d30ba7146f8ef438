using System;
using System.Collections.Generic;

namespace BravaTor
{
	/// <summary>
	/// Raised when an auto fill cannot start or go on: the target cannot be reached, or the user
	/// asked the fill to stop. Its message becomes the Cal PD page's status text.
	/// </summary>
	public class AutoFillInitException : Exception
	{
		public AutoFillInitException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Finds the DAC setting x (0..65535) at which a measured response y reaches a target, for the
	/// Cal PD page's auto fill. Each call of the measure function sets the DAC to x and blocks until
	/// a stable reading y is available, so every sample is expensive; the search assumes y moves
	/// with x in one direction and steers by straight lines through the samples taken.
	/// </summary>
	public class LinearInterpolator
	{
		public const int MIN_X = 0;
		public const int MAX_X = 65535;

		/// <summary>
		/// Upper bound on samples in one Straddle or Bisect; beyond it the response is taken as
		/// too noisy to follow.
		/// </summary>
		public const int MAX_STEPS = 24;

		private struct Sample
		{
			public int X;
			public int Y;
		}

		private readonly Func<int, int> Measure;
		private readonly List<Sample> Samples = new List<Sample>();
		private readonly object Lock = new object();
		private int Target;
		private bool HasTarget;

		public LinearInterpolator(Func<int, int> measure)
		{
			Measure = measure;
		}

		public void Add(int x, int y)
		{
			lock (Lock)
			{
				Samples.Add(new Sample { X = x, Y = y });
			}
		}

		/// <summary>
		/// Samples until two samples lie on either side of targetY (or one meets it). Each new x is
		/// extrapolated along the line through the two latest samples, or through the origin while
		/// there is only one.
		/// </summary>
		public void Straddle(int targetY)
		{
			lock (Lock)
			{
				Target = targetY;
				HasTarget = true;
			}

			if (Samples.Count == 0)
				throw new AutoFillInitException("Error: no starting point for Pd Target " + targetY);

			for (int step = 0; !Straddled(); step++)
			{
				if (step >= MAX_STEPS)
					throw new AutoFillInitException("Error: cannot straddle Pd Target " + targetY);

				Sample last = Samples[Samples.Count - 1];
				int x;
				if (Samples.Count >= 2 && Samples[Samples.Count - 2].Y != last.Y)
					x = LineX(Samples[Samples.Count - 2], last, targetY);
				else
					x = (last.Y != 0) ? (int)Math.Round((double)last.X * targetY / last.Y) : last.X / 2;

				// Aim a little past the target, so that the next sample lands on the far side.
				x += Math.Sign(x - last.X) * Math.Max(1, Math.Abs(x - last.X) / 8);
				x = Clamp(x);
				if (x == last.X || Samples.Exists(s => s.X == x))
					throw new AutoFillInitException("Error: Pd Target " + targetY + " is out of the DAC range");

				Add(x, Measure(x));
			}
		}

		/// <summary>
		/// Narrows the straddling pair found by Straddle until they are one DAC step apart, or a
		/// sample meets the target. Returns the x whose sample came closest to the target.
		/// </summary>
		public int Bisect()
		{
			Sample lo, hi;
			if (!HasTarget || !Bracket(out lo, out hi))
				throw new AutoFillInitException("Error: Pd Target not straddled");

			for (int step = 0; step < MAX_STEPS; step++)
			{
				if (lo.Y == Target || hi.Y == Target || Math.Abs(hi.X - lo.X) <= 1)
					break;

				// The point on the line between the pair, kept strictly inside it. Every other step
				// takes the midpoint, so that the pair shrinks even where the line keeps landing
				// near one end.
				int x = (lo.Y != hi.Y) ? LineX(lo, hi, Target) : lo.X;
				if (step % 2 == 1 || x <= Math.Min(lo.X, hi.X) || x >= Math.Max(lo.X, hi.X))
					x = (lo.X + hi.X) / 2;

				var sample = new Sample { X = x, Y = Measure(x) };
				Add(sample.X, sample.Y);
				if (sample.Y < Target)
					lo = sample;
				else
					hi = sample;
			}

			return Closest().X;
		}

		/// <summary>
		/// The x at which the line through the two latest samples reaches y.
		/// </summary>
		public int SolveForX(int y)
		{
			if (Samples.Count < 2)
				throw new AutoFillInitException("Error: two settings are needed to solve for " + y);

			Sample a = Samples[Samples.Count - 2], b = Samples[Samples.Count - 1];
			if (a.Y == b.Y)
				throw new AutoFillInitException("Error: the last two settings give the same Pd Count");

			return Clamp(LineX(a, b, y));
		}

		/// <summary>
		/// Shown as the live status while the search runs, from the UI thread.
		/// </summary>
		public override string ToString()
		{
			lock (Lock)
			{
				if (Samples.Count == 0)
					return "Auto Fill: no samples";

				Sample last = Samples[Samples.Count - 1];
				string text = String.Format("Auto Fill: step {0}, DAC {1} -> Pd {2}", Samples.Count, last.X, last.Y);
				return HasTarget ? text + String.Format(" (target {0})", Target) : text;
			}
		}

		#region helpers

		private static int LineX(Sample a, Sample b, int y)
		{
			return (int)Math.Round(a.X + (double)(y - a.Y) * (b.X - a.X) / (b.Y - a.Y));
		}

		private static int Clamp(int x)
		{
			return Math.Max(MIN_X, Math.Min(MAX_X, x));
		}

		private bool Straddled()
		{
			Sample lo, hi;
			return Bracket(out lo, out hi);
		}

		/// <summary>
		/// The closest samples at or below (lo) and at or above (hi) the target.
		/// </summary>
		private bool Bracket(out Sample lo, out Sample hi)
		{
			bool haveLo = false, haveHi = false;
			lo = hi = new Sample();
			lock (Lock)
			{
				foreach (Sample s in Samples)
				{
					if (s.Y <= Target && (!haveLo || s.Y > lo.Y)) { lo = s; haveLo = true; }
					if (s.Y >= Target && (!haveHi || s.Y < hi.Y)) { hi = s; haveHi = true; }
				}
			}
			return haveLo && haveHi;
		}

		private Sample Closest()
		{
			lock (Lock)
			{
				Sample best = Samples[0];
				foreach (Sample s in Samples)
					if (Math.Abs(s.Y - Target) < Math.Abs(best.Y - Target))
						best = s;
				return best;
			}
		}

		#endregion
	}
}
