/*
 * Keeps the most recent Length integer samples in a ring buffer and reports their mean and
 * standard deviation. Add writes to the slot after Index, wrapping, while Count grows up to
 * Length. The indexer maps age-ordered positions onto ring slots.
 */
using System;

namespace BravaTor {

public class SequenceStability {
    public int[] Samples;
    public int Length { get; protected set; }
    public int Count { get; protected set; }
    public int Index { get; protected set; }
    public bool Full { get { return Count == Length; } }

    /// <summary>
    /// Index starts one slot before 0, so the first Add lands in slot 0. Until the buffer is full,
    /// slots 0 to Count-1 are exactly the filled ones, which the Total and SumSq loops rely on.
    /// </summary>
    public SequenceStability(int length) {
        Length        = length;
        Samples       = new int[Length];
        Clear();
    }
    public void Clear() {
        Count         = 0;
        Index         = Length - 1;
    }
    /// <summary>
    /// With Length 3, adding 5, 6, 7, 8 leaves slots [8, 6, 7], Index 0 and Count 3. this[0] maps
    /// to slot 1 (6, the oldest), and Last is 8.
    /// </summary>
    public void Add(int item) {
        if(Count < Length) Count += 1;
        Index         = (Index + 1) % Length;
        Samples[Index]= item;
    }
    public int Last { get { return Samples[Index]; } }
    protected int AdjustIndex(int index) {
        int adjusted;
             if(index >= 0) { if(index >= Count ) throw new IndexOutOfRangeException();
             // Indices count up from the oldest of the Count samples.
             adjusted  = (Index-Count+1+index+Length) % Length; }
        else                { if(index < -Count) throw new IndexOutOfRangeException();
             // Negative indices count back from the newest. With Length 5 and Index 1, [-1] is
             // slot 1 and [-2] is slot 0.
             adjusted  = (Index+1+index+Length) % Length; }
        return adjusted;
    }
    public int this[int index] {
        get { return Samples[AdjustIndex(index)]; }
        set { Samples[AdjustIndex(index)] = value; }
    }
    /// <summary>
    /// Compares neighbouring slots in storage order, which covers the same samples as age order;
    /// false when empty.
    /// </summary>
    public bool AllSame { get {
        if(Count > 0) {
            for(int i=1; i<Count; i++) {
                if(Samples[i-1] != Samples[i]) return false;
            }
            return true;
        }
        return false;
    } }
    /// <summary>
    /// With Count 0 this is 0.0 divided by zero, giving NaN.
    /// </summary>
    public double Mean { get { return Total / Count; } }
    /// <summary>
    /// NaN until the buffer is full; after that, the population formula sqrt(mean of squares minus
    /// squared mean).
    /// </summary>
    public double StdDev { get {
        if(Count < Length) return double.NaN;
        return Math.Sqrt(SumSq / Count - Mean * Mean);
    } }
    public double Total { get {
        double total = 0.0f;
        for(int i=0; i<Count; i++) total += Samples[i];
        return total;
    } }
    public double SumSq { get {
        double total = 0.0f;
        for(int i=0; i<Count; i++) total += (double)Samples[i] * (double)Samples[i];
        return total;
    } }
    
    public override string ToString() {
        return String.Format("N:{0} µ={1:F2} σ={2:F2}", Count, Mean, StdDev);
    }
}

}
