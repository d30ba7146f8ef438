/*
 * Holds a dotted version string as up to four text fields and orders versions by comparing those
 * fields numerically, one level at a time. The public constructor calls Parse, which strips a V,
 * VER or VERSION prefix, splits on dots and fills Major, Minor, Build and Revision. The protected
 * constructors build an instance directly from parts, and IgnoreRevision uses them. Every comparer
 * method and relational operator ends in CompareTo, which hands the first differing part to the
 * static Compare, while Fields and Count, set during construction, drive ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConnectionUtilityLibrary;

namespace ConnectionLibrary
    {
    /// <summary>
    /// Compares field by field, as deep as the operand with more fields goes.
    /// </summary>
    public class OC_Version : IComparable<OC_Version>, IComparer<OC_Version>
        {
        public static readonly char[] SEPARATOR = { '.' };

        public static readonly OC_Version Minimum = new OC_Version("0.0");
        /// <summary>
        /// GetName().Version.ToString() yields the four-part form of the executing assembly's
        /// version, so this instance has Count 4.
        /// </summary>
        public static readonly OC_Version CurrentAssembly = new OC_Version(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

        /// <summary>
        /// After Parse this holds every split piece, so it can be longer than four; Count caps how
        /// many of them ToString prints.
        /// </summary>
        private string[] Fields;
        private int Count;


        //Canonical props
        public string String { get; protected set; }
        /// <summary>
        /// Canonized [Major.Minor.Build.Revision] (filled with empty strings for unneeded fields)
        /// </summary>
        public string Major { get; protected set; }
        /// <summary>
        /// Canonized [Major.Minor.Build.Revision] (filled with empty strings for unneeded fields)
        /// </summary>
        public string Minor { get; protected set; }
        /// <summary>
        /// Canonized [Major.Minor.Build.Revision] (filled with empty strings for unneeded fields)
        /// </summary>
        public string Build { get; protected set; }
        /// <summary>
        /// Canonized [Major.Minor.Build.Revision] (filled with empty strings for unneeded fields)
        /// </summary>
        public string Revision { get; protected set; }

        public OC_Version(string versionString)
            {
            Parse(versionString);
            }

        protected OC_Version(string major, string minor) : this(major, minor, "", "")
            {
            }

        protected OC_Version(string major, string minor, string build) : this(major, minor, build, "")
            {
            }

        protected OC_Version(string major, string minor, string build, string revision)
            {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;

            // Count stops at the first empty part, so ("1", "", "3") keeps only Major and gives
            // Count 1.
            Fields = new string[4];
            Count = 0;

            if (!String.IsNullOrEmpty(Major))
                {
                Fields[Count++] = Major;
                if (!String.IsNullOrEmpty(Minor))
                    {
                    Fields[Count++] = Minor;
                    if (!String.IsNullOrEmpty(Build))
                        {
                        Fields[Count++] = Build;
                        if (!String.IsNullOrEmpty(Revision))
                            {
                            Fields[Count++] = Revision;
                            }
                        }
                    }
                }
            }

        public static int Compare(string a, string b)
            {
            Int32 ai;
            Int32 bi;

            // When both sides parse, the Int32 values are compared, so "10" ranks above "9" even
            // though it sorts lower as text.
            Boolean aParsed = WinCE_Glue.TryParse(a, out ai);
            Boolean bParsed = WinCE_Glue.TryParse(b, out bi);

            // A parsed field ranks above an unparsed (or missing) one; two unparsed fields count
            // as equal.
            if (aParsed && bParsed)
                if (ai == bi)
                    {
                    return 0;
                    }
                else if (ai > bi)
                    {
                    return 1;
                    }
                else
                    {
                    return -1;
                    }
            else if (aParsed)
                {
                return 1;
                }
            else if (bParsed)
                {
                return -1;
                }
            else
                {
                return 0;
                }
            }

        /// <summary>
        /// Descends only while parts match and either version has another field, so "1.2" against
        /// "1.2.5" reaches Build and ranks below it.
        /// </summary>
        public int CompareTo(OC_Version other)
            {
            // The deeper of the two field counts sets how far the descent may go: "1.2" (2)
            // against "1.2.5" (3) gives 3.
            int count = Math.Max(Count, other.Count);
            // Descent needs exact text equality at each level. When the texts differ, ranking
            // falls to Compare at that level and the remaining levels are never examined.
            if (Major == other.Major && count > 1)
                {
                if (Minor == other.Minor && count > 2)
                    {
                    if (Build == other.Build && count > 3)
                        {
                        return Compare(Revision, other.Revision);
                        }
                    return Compare(Build, other.Build);
                    }
                return Compare(Minor, other.Minor);
                }
            return Compare(Major, other.Major);
            }

        public int Compare(OC_Version a, OC_Version b)
            {
            // This just delegates to CompareTo, so a null a throws instead of being ordered.
            return a.CompareTo(b);
            }

        //
        // Version operators
        //
        public static Boolean operator >=(OC_Version a, OC_Version b)
            {
            // Only the relational operators are overloaded, so == and != between two instances
            // still test reference identity.
            return a.CompareTo(b) >= 0;
            }

        public static Boolean operator <=(OC_Version a, OC_Version b)
            {
            return a.CompareTo(b) <= 0;
            }

        public static Boolean operator >(OC_Version a, OC_Version b)
            {
            return a.CompareTo(b) > 0;
            }

        public static Boolean operator <(OC_Version a, OC_Version b)
            {
            return a.CompareTo(b) < 0;
            }

        //
        // String comparisons
        //
        public static Boolean operator >=(OC_Version a, string b)
            {
            // Each string operator parses b into a new instance on every call, so b gets the same
            // prefix stripping and case folding as the public constructor.
            return a.CompareTo(new OC_Version(b)) >= 0;
            }

        public static Boolean operator <=(OC_Version a, string b)
            {
            return a.CompareTo(new OC_Version(b)) <= 0;
            }

        public static Boolean operator >(OC_Version a, string b)
            {
            return a.CompareTo(new OC_Version(b)) > 0;
            }

        public static Boolean operator <(OC_Version a, string b)
            {
            return a.CompareTo(new OC_Version(b)) < 0;
            }

        public OC_Version IgnoreRevision
            {
            get
                {
                return new OC_Version(Major, Minor, Build);
                }
            }

        public void Parse(string versionString)
            {
            // Upper-casing lets the prefix checks match "v" or "Ver" too, and it also changes
            // letters inside fields, so "1.2b" stores Minor "2B". A null versionString throws a
            // NullReferenceException here.
            this.String = versionString.ToUpper();
            // The longer prefixes are tested first because "V" and "VER" are prefixes of
            // "VERSION". Testing "V" first would leave "ERSION…" behind.
            if (this.String.StartsWith("VERSION"))
                {
                this.String = this.String.Substring(7);
                }
            else if (this.String.StartsWith("VER"))
                {
                this.String = this.String.Substring(3);
                }
            else if (this.String.StartsWith("V"))
                {
                this.String = this.String.Substring(1);
                }

            Fields = this.String.Split(SEPARATOR);
            // Split always returns at least one element, so Count ranges from 1 to 4. Empty pieces
            // still count, so "1..3" gives Count 3 with an empty Minor.
            Count = Math.Min(4, Fields.Length);

            switch (Count)
                {
                // This branch is reached only when Count is 4, and it covers five or more pieces
                // as well.
                default:
                    Major = Fields[0];
                    Minor = Fields[1];
                    Build = Fields[2];
                    Revision = Fields[3];
                    // Pieces past the fourth are re-joined onto Revision, so "1.2.3.4.5" gives
                    // Revision "4.5".
                    for (int i = 4; i < Fields.Length; i++)
                        {
                        Revision += SEPARATOR[0] + Fields[i];
                        }
                    break;
                case 3:
                    Major = Fields[0];
                    Minor = Fields[1];
                    Build = Fields[2];
                    Revision = "";
                    break;
                case 2:
                    Major = Fields[0];
                    Minor = Fields[1];
                    Build = "";
                    Revision = "";
                    break;
                case 1:
                    Major = Fields[0];
                    Minor = "";
                    Build = "";
                    Revision = "";
                    break;
                }
            }

        override public string ToString()
            {
            string outie = Fields[0];
            for (int i = 1; i < Count; i++)
                {
                outie += "." + Fields[i];
                }
            return outie;
            }
        }
    }
