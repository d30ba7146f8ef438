// Stand-in for a laser device on a serial line: an LX (DDL) laser, an SR laser, or a Mini or
// Multi controller with an LX head on one of its ports (or, with kind "foreign", some other
// maker's instrument). No such device can be had here, so this small program plays one on the
// far end of a socat pty pair (see stubs/standin.sh) and answers the text commands the
// ConnectionLibrary sends, framed as the library's Communicator reads them:
//   query  "X?"   -> "value\r\n" "OK\r\n"     set "X v" -> "OK\r\n"
//   unknown or refused command -> "ERR-nnn\r\n", and the error is queued for SYST:ERR:NEXT?
// Every reply comes from the device's state. The start values of each kind sit in
// stubs/devices/<kind>.txt: "COMMAND=value" lines (the command head without unit suffix and
// without '?') make up the commands the device knows; lower-case "key=value" lines are the rest
// of its state (interlock, faults, hours limit, heads on a controller's ports).
// Calibration mode is the device's own, password-protected state: SYST:CAL:MODE? always answers OFF,
// and no data file, start value or command can change that, so calibration writes are refused.
//
// Build: mcs -out:stubs/LaserStandIn.exe stubs/LaserStandIn.cs
// Run:   mono stubs/LaserStandIn.exe <lx|sr|mini|multi|foreign> <far end of the pty pair> [key=value ...]
//        (extra key=value arguments replace start values; "2:KEY=value" for the head on port 2;
//        SYST:CAL:MODE is refused)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

class Unit
{
    public int Number;                  // 0 = the device itself, 1..6 = a head on a controller port
    public Unit Controller;             // the controller a head sits on, else null
    public Dictionary<string, string> Factory = new Dictionary<string, string>();  // data file
    public Dictionary<string, string> PowerOn;  // factory values plus start values
    public Dictionary<string, string> Values;   // current values
    public Dictionary<string, string> Settings = new Dictionary<string, string>();
    public Queue<int> Errors = new Queue<int>();
    public DateTime Started = DateTime.Now;
    public DateTime? EmittingSince;
    public DateTime CdrhUntil, CalibratingUntil, AbsentUntil;
    public bool RemoteActive;

    public bool IsController { get { return Type == "MINI" || Type == "MULTI" || Type == "MASTER"; } }
    public string Type { get { return Get("SYST:INF:TYP").ToUpperInvariant(); } }
    public bool Present { get { return DateTime.Now >= AbsentUntil; } }
    public bool Emitting { get { return EmittingSince.HasValue; } }

    public string Get(string key)
    {
        string v;
        return Values.TryGetValue(key, out v) ? v : "";
    }

    public string Setting(string key, string dflt)
    {
        string v;
        return Settings.TryGetValue(key, out v) ? v : dflt;
    }
}

class LaserStandIn
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static readonly Dictionary<int, string> ErrorTexts = new Dictionary<int, string>
    {
        { -100, "Unrecognized command/query" },
        { -109, "Parameter missing" },
        { -203, "Command protected" },
        { -220, "Invalid parameter" },
        { -221, "Settings conflict" },
        { -241, "Device Unavailable" },
    };

    // Commands that act rather than store; the device knows one only if its data file lists it.
    static readonly string[] Actions =
    {
        "SYST:RES", "SOUR:AM:INT", "SOUR:AM:EXT", "SYST:DIOD:HOUR:CLE", "SYST:HOUR:CLE", "SYST:CYCL:CLE",
        "CAL:COMMIT", "CAL:POW:AUT", "SOUR:POW:CAL", "SOUR:POW:UNC", "REMOTE:CONNECT", "REMOTE:DISCONNECT",
    };

    // Values the device measures or reports but does not take from a set command.
    static readonly string[] ReadOnly =
    {
        "*IDN", "SOUR:POW:LEVEL", "SOUR:POW:CURR", "SOUR:TEMP:BAS", "SOUR:TEMP:DIOD",
        "SOUR:TEMP:INT", "SYST:DIOD:HOUR", "SYST:HOUR", "SYST:CYCLES", "SYST:NOIS", "SYST:LOCK",
        "CAL:TEST:CODE", "CAL:VOLT:DIOD", "CAL:VOLT:CATH", "CAL:PLUT:PHOT", "CAL:AMOD:CFG:MIXCC",
        "CAL:AMOD:CFO:DIGSOC", "CAL:AMOD:CFO:MIXCC", "CAL:AMOD:CFO:MIXSOC", "CAL:AMOD:CFO:ANALOC",
    };
    static readonly string[] SettableInfo = { "SYST:INF:NICK", "SYST:INF:USER", "SYST:INF:WAV", "SYST:INF:CDATE", "SYST:INF:AMOD:TYPE" };

    // Set commands that change the device's calibration: refused (ERR-203), as outside calibration mode.
    static readonly string[] Protected =
    {
        "CAL:", "ENG:", "SYST:INF:WAV", "SYST:INF:CDATE", "SOUR:POW:NOM", "SOUR:POW:LIM:", "SOUR:CURR:LIM:",
        "SOUR:TEMP:PROT:", "SOUR:TEMP:DSET", "SYST:CAL:MODE",
    };

    static readonly Dictionary<int, Unit> Units = new Dictionary<int, Unit>();
    static Stream Output;
    static string Command;      // the command being answered, for the log on standard output

    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: LaserStandIn.exe <lx|sr|mini|multi|foreign> <port> [KEY=value ...]");
            return 2;
        }
        string dir = Path.Combine(Path.GetDirectoryName(typeof(LaserStandIn).Assembly.Location), "devices");
        Unit device = Load(dir, args[0], 0, null);
        Units[0] = device;
        foreach (var kv in device.Settings.Where(kv => kv.Key.StartsWith("head")))
        {
            int port = int.Parse(kv.Key.Substring(4), Inv);
            Units[port] = Load(dir, kv.Value, port, device);
        }
        foreach (string a in args.Skip(2))
        {
            int eq = a.IndexOf('='), colon = a.IndexOf(':');
            int unit = 0;
            string key = a.Substring(0, eq);
            if (key.ToUpperInvariant().EndsWith("SYST:CAL:MODE"))
            {
                Console.Error.WriteLine("SYST:CAL:MODE cannot be set: calibration mode is the device's own, password-protected state");
                return 2;
            }
            if (colon > 0 && colon < eq && int.TryParse(a.Substring(0, colon), out unit))
                key = key.Substring(colon + 1);
            Unit u = Units[unit];
            Store(u, key, a.Substring(eq + 1));
            u.PowerOn = new Dictionary<string, string>(u.Values);
        }

        using (var input = new FileStream(args[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (Output = new FileStream(args[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
        {
            Console.WriteLine("ready: {0} on {1}", args[0], args[1]);
            var line = new StringBuilder();
            var buf = new byte[256];
            for (;;)
            {
                int n;
                try { n = input.Read(buf, 0, buf.Length); }
                catch (IOException) { n = 0; }
                if (n <= 0)
                    return 0;                       // the line is gone (socat stopped)
                for (int i = 0; i < n; i++)
                {
                    char c = (char)buf[i];
                    if (c != '\n')
                    {
                        line.Append(c);
                        continue;
                    }
                    string cmd = line.ToString().Trim();
                    line.Clear();
                    if (cmd.Length > 0)
                        Answer(cmd);
                }
            }
        }
    }

    static Unit Load(string dir, string kind, int number, Unit controller)
    {
        var u = new Unit { Number = number, Controller = controller };
        foreach (string raw in File.ReadAllLines(Path.Combine(dir, kind + ".txt")))
        {
            string l = raw.Trim();
            int eq = l.IndexOf('=');
            if (l.Length == 0 || l.StartsWith("#") || eq < 0)
                continue;
            Store(u, l.Substring(0, eq).Trim(), l.Substring(eq + 1).Trim());
        }
        u.Values = new Dictionary<string, string>(u.Factory);
        u.PowerOn = new Dictionary<string, string>(u.Factory);
        return u;
    }

    static void Store(Unit u, string key, string value)
    {
        // Command heads hold ':' or '*'; anything else is a setting of the device's state.
        if (key.Contains(":") || key.StartsWith("*"))
        {
            u.Factory[key.ToUpperInvariant()] = value;
            if (u.Values != null)
                u.Values[key.ToUpperInvariant()] = value;
        }
        else
            u.Settings[key.ToLowerInvariant()] = value;
    }

    //------------------------------------------------------------------ command line

    static void Answer(string cmd)
    {
        Command = cmd;
        int sp = cmd.IndexOf(' ');
        string head = (sp < 0 ? cmd : cmd.Substring(0, sp)).ToUpperInvariant();
        string args = sp < 0 ? "" : cmd.Substring(sp + 1).Trim();
        bool query = head.EndsWith("?");
        if (query)
            head = head.TrimEnd('?');

        // The digits that end the first part of the head address a unit: SYST1:STAT -> unit 1.
        int unit = 0;
        int colon = head.IndexOf(':');
        string first = colon < 0 ? head : head.Substring(0, colon);
        int d = first.Length;
        while (d > 0 && char.IsDigit(first[d - 1]))
            d--;
        if (d < first.Length && d > 0)
        {
            unit = int.Parse(first.Substring(d), Inv);
            head = first.Substring(0, d) + (colon < 0 ? "" : head.Substring(colon));
        }

        Unit u;
        if (!Units.TryGetValue(unit, out u) || !u.Present)
        {
            Reply(Units[0], null, Fail(Units[0], unit == 0 ? -100 : -241));
            return;
        }
        string value = null;
        int err = query ? Query(u, head, args, out value) : Set(u, head, args);
        Reply(u, query ? value : null, err == 0 ? null : Fail(u, err));
    }

    static string Fail(Unit u, int code)
    {
        if (u.Errors.Count < 16)
            u.Errors.Enqueue(code);
        return "ERR" + code.ToString(Inv);
    }

    static void Reply(Unit u, string value, string error)
    {
        var sb = new StringBuilder();
        bool handshake = Units[0].Get("SYST:COMM:HAND").ToUpperInvariant() != "OFF";
        if (error != null)
        {
            if (handshake)
                sb.Append(error).Append("\r\n");
        }
        else
        {
            if (value != null)
                sb.Append(value).Append("\r\n");
            if (handshake)
                sb.Append("OK\r\n");
        }
        if (Units[0].Get("SYST:COMM:PROM").ToUpperInvariant() == "ON")
            sb.Append("> ");
        Console.WriteLine("{0,-32} -> {1}", Command, sb.ToString().Replace("\r\n", " ").Trim());
        byte[] bytes = Encoding.ASCII.GetBytes(sb.ToString());
        Output.Write(bytes, 0, bytes.Length);
        Output.Flush();
    }

    //------------------------------------------------------------------ queries

    static int Query(Unit u, string key, string args, out string value)
    {
        value = null;
        if (Actions.Contains(key))
            return -100;
        if (key.StartsWith("ENG:"))
            return -203;
        switch (key)
        {
            case "SYST:CAL:MODE": value = "OFF"; return 0;
            case "SYST:STAT": value = Status(u).ToString("X8"); return 0;
            case "SYST:FAUL": value = Faults(u).ToString("X8"); return 0;
            case "SYST:ERR:NEXT":
                if (u.Errors.Count == 0) { value = "0,\"No error\""; return 0; }
                int code = u.Errors.Dequeue();
                value = string.Format(Inv, "{0},\"{1}\"", code, ErrorTexts[code]);
                return 0;
        }
        if (!u.Values.ContainsKey(key) && !u.Values.Keys.Any(k => k.StartsWith(key + "#")))
            return -100;

        Temperature.Scale scale;
        if (args.Length > 0 && Temperature.TryScale(args, out scale))
        {
            float c;
            if (!float.TryParse(Measured(u, key), NumberStyles.Float, Inv, out c))
                return -220;
            value = Temperature.FromCelsius(c, scale).ToString("0.00", Inv) + scale;
            return 0;
        }
        if (key == "CAL:PLUT:PHOT")
            return LookUpPhotodiode(u, args, out value);
        if (args.Length > 0)
            return u.Values.TryGetValue(key + "#" + args.Trim(), out value) ? 0 : -220;
        value = Measured(u, key);
        return 0;
    }

    // The value a query reports: what is stored, or what follows from the device's state.
    static string Measured(Unit u, string key)
    {
        DateTime now = DateTime.Now;
        switch (key)
        {
            case "SYST:DIOD:HOUR":
                return Hours(u).ToString("0.00", Inv);
            case "SYST:HOUR":
                return (Num(u, key) + (now - u.Started).TotalHours).ToString("0.00", Inv);
            case "SOUR:POW:LEVEL":
                return (Emits(u) ? Num(u, "SOUR:POW:LEV:IMM:AMPL") : 0.0).ToString("0.00000", Inv);
            case "SOUR:POW:CURR":
                double nominal = Num(u, "SOUR:POW:NOM");
                double current = Emits(u) && nominal > 0 ? Num(u, "CAL:CURR") * Num(u, "SOUR:POW:LEV:IMM:AMPL") / nominal : 0.0;
                return current.ToString("0.0000", Inv);
            case "SOUR:TEMP:DIOD":
                // The TEC holds the diode at its set point while it is on.
                if (u.Values.ContainsKey("SOUR:TEMP:DSET") && u.Get("SOUR:TEMP:APR").ToUpperInvariant() != "OFF")
                    return u.Get("SOUR:TEMP:DSET");
                break;
            case "CAL:VPDL":
                // The photodiode ADC follows the emitted power and the gain DAC; the data file's
                // value is the reading at its own gain and the nominal power.
                double factoryGain, factoryReading;
                if (!double.TryParse(u.Factory["CAL:GAIN:SET"], NumberStyles.Float, Inv, out factoryGain)
                    || !double.TryParse(u.Factory["CAL:VPDL"], NumberStyles.Float, Inv, out factoryReading)
                    || factoryGain <= 0 || Num(u, "SOUR:POW:NOM") <= 0)
                    break;
                double power = Emits(u) ? Num(u, "SOUR:POW:LEV:IMM:AMPL") : 0.0;
                double reading = factoryReading * Num(u, "CAL:GAIN:SET") / factoryGain * power / Num(u, "SOUR:POW:NOM");
                return ((int)Math.Min(32767, Math.Round(reading))).ToString(Inv);
            case "SYST:LOCK":
                return InterlockOpen(u) ? "OFF" : "ON";
            case "SYST:INF:ENUM":
                int mask = 0;
                foreach (Unit h in Heads(u))
                    mask |= 1 << (h.Number - 1);
                return mask.ToString(Inv);
        }
        return u.Get(key);
    }

    // Power-to-photodiode lookup through the power table (CAL:POW:TABLE rows "power,adc,pd").
    static int LookUpPhotodiode(Unit u, string args, out string value)
    {
        value = null;
        double p;
        if (!double.TryParse(args, NumberStyles.Float, Inv, out p))
            return -220;
        var rows = u.Values.Where(kv => kv.Key.StartsWith("CAL:POW:TABLE#"))
            .Select(kv => kv.Value.Split(',').Select(s => double.Parse(s, Inv)).ToArray())
            .OrderBy(r => r[0]).ToList();
        for (int i = 1; i < rows.Count; i++)
        {
            if (p <= rows[i][0] && rows[i][0] > rows[i - 1][0])
            {
                double f = Math.Max(0, (p - rows[i - 1][0]) / (rows[i][0] - rows[i - 1][0]));
                value = ((int)Math.Round(rows[i - 1][2] + f * (rows[i][2] - rows[i - 1][2]))).ToString(Inv);
                return 0;
            }
        }
        value = "-1";
        return 0;
    }

    //------------------------------------------------------------------ sets and actions

    static int Set(Unit u, string key, string args)
    {
        if (Protected.Any(key.StartsWith))
            return -203;
        bool known = u.Values.ContainsKey(key) || u.Values.Keys.Any(k => k.StartsWith(key + "#"));
        if (!known || key.StartsWith("SYST:STAT") || key.StartsWith("SYST:FAUL") || key.StartsWith("SYST:ERR"))
            return -100;
        if (ReadOnly.Contains(key) || (key.StartsWith("SYST:INF:") && !SettableInfo.Any(key.StartsWith)))
            return -100;

        DateTime now = DateTime.Now;
        switch (key)
        {
            case "SYST:RES":
                Restart(u);
                return 0;
            case "SOUR:AM:INT":
            case "SOUR:AM:EXT":
                string mode = args.ToUpperInvariant();
                bool inner = mode == "CWP" || mode == "CWC";
                if (!u.Setting("modes", "").ToUpperInvariant().Split(',').Contains(mode) || inner != (key == "SOUR:AM:INT"))
                    return -220;
                u.Values["SOUR:AM:SOUR"] = args;
                return 0;
            case "SOUR:AM:STATE":
                string on = args.ToUpperInvariant();
                if (on != "ON" && on != "OFF")
                    return -220;
                if (on == "ON" && !u.Emitting)
                {
                    if (Faults(u) != 0 || InterlockOpen(u))
                        return -221;
                    u.EmittingSince = now;
                    if (u.Get("SYST:CDRH").ToUpperInvariant() == "ON")
                        u.CdrhUntil = now.AddSeconds(5);
                }
                else if (on == "OFF")
                    StopEmission(u);
                u.Values[key] = on;
                return 0;
            case "SOUR:POW:LEV:IMM:AMPL":
                double w;
                if (!double.TryParse(args, NumberStyles.Float, Inv, out w)
                    || w < Num(u, "SOUR:POW:LIM:LOW") || w > Num(u, "SOUR:POW:LIM:HIGH"))
                    return -220;
                u.Values[key] = args;
                return 0;
            case "SYST:DIOD:HOUR:CLE":
                StopEmissionClock(u);
                u.Values["SYST:DIOD:HOUR"] = "0";
                return 0;
            case "SYST:HOUR:CLE":
                u.Values["SYST:HOUR"] = "0";
                u.Started = now;
                return 0;
            case "SYST:CYCL:CLE":
                u.Values["SYST:CYCLES"] = "0";
                return 0;
            case "SOUR:POW:CAL":
                u.Values["SYST:INF:FCH"] = Hours(u).ToString("0.00", Inv);
                u.CalibratingUntil = now.AddSeconds(2);
                return 0;
            case "SOUR:POW:UNC":
                foreach (string k in u.Factory.Keys.Where(k => k.StartsWith("CAL:")))
                    u.Values[k] = u.PowerOn[k] = u.Factory[k];
                u.CalibratingUntil = now.AddSeconds(1);
                return 0;
            case "REMOTE:CONNECT":
            case "REMOTE:DISCONNECT":
                u.RemoteActive = key == "REMOTE:CONNECT";
                return 0;
        }
        if (args.Length == 0)
            return -109;

        return Put(u, key, args);
    }

    // Stores a value of the same form as the one it replaces (ON/OFF, a number, or any text).
    static int Put(Unit u, string key, string value)
    {
        string old = u.Get(key);
        double dummy;
        if ((old == "ON" || old == "OFF") && value.ToUpperInvariant() != "ON" && value.ToUpperInvariant() != "OFF")
            return -220;
        if (double.TryParse(old, NumberStyles.Float, Inv, out dummy) && !old.Contains(",")
            && !double.TryParse(value, NumberStyles.Float, Inv, out dummy))
            return -220;
        u.Values[key] = (old == "ON" || old == "OFF") ? value.ToUpperInvariant() : value;
        return 0;
    }

    // SYST:RES: the unit restarts with its power-on values; hour meters and the cycle count go on.
    // A head drops off its controller's port for a moment while it restarts.
    static void Restart(Unit u)
    {
        double diode = Hours(u);
        string hours = Measured(u, "SYST:HOUR");
        u.EmittingSince = null;
        u.Values = new Dictionary<string, string>(u.PowerOn);
        if (u.Values.ContainsKey("SYST:DIOD:HOUR"))
            u.Values["SYST:DIOD:HOUR"] = diode.ToString("0.00", Inv);
        if (u.Values.ContainsKey("SYST:HOUR"))
            u.Values["SYST:HOUR"] = hours;
        if (u.Values.ContainsKey("SYST:CYCLES"))
            u.Values["SYST:CYCLES"] = (Num(u, "SYST:CYCLES") + 1).ToString(Inv);
        u.Started = DateTime.Now;
        u.Errors.Clear();
        u.RemoteActive = false;
        if (u.Controller != null)
            u.AbsentUntil = DateTime.Now.AddMilliseconds(500);
        foreach (Unit h in Heads(u))
            Restart(h);
    }

    static void StopEmission(Unit u)
    {
        StopEmissionClock(u);
        u.EmittingSince = null;
    }

    static void StopEmissionClock(Unit u)
    {
        if (!u.Emitting)
            return;
        u.Values["SYST:DIOD:HOUR"] = Hours(u).ToString("0.00", Inv);
        u.EmittingSince = DateTime.Now;
    }

    //------------------------------------------------------------------ state words

    static uint Status(Unit u)
    {
        DateTime now = DateTime.Now;
        uint s = 0;
        if (u.IsController)
        {
            s |= 0x80000000;                                        // ControllerIndicator
            if (Heads(u).Any())
                s |= 0x08000000;                                    // LasersEnumerated
            if (u.Setting("keyswitch", "closed") == "open")
                s |= 0x02000000;                                    // KeySwitchOpen
            if (u.Setting("interlock", "closed") == "open")
                s |= 0x04000000;                                    // InterlockOpen
            if (u.RemoteActive)
                s |= 0x10000000;                                    // RemoteActive
            if (u.Errors.Count > 0)
                s |= 0x20000000;                                    // ControllerError
            if (Faults(u) != 0)
                s |= 0x40000000;                                    // ControllerFault
            return s;
        }
        bool blocked = Faults(u) != 0 || InterlockOpen(u);
        if (Faults(u) != 0)
            s |= 0x00000001;                                        // LaserFault
        if (u.Emitting)
        {
            s |= now < u.CdrhUntil ? 0x00000010u : 0x00000002u;     // CDRH_Delay, then LaserEmission
            s |= 0x00001000;                                        // LaserDiodePower
            string mode = u.Get("SOUR:AM:SOUR").ToUpperInvariant();
            if (mode != "CWP" && mode != "CWC")
                s |= 0x00000200;                                    // LaserModulating
        }
        else if (!blocked)
            s |= 0x00000008;                                        // Standby
        if (!blocked)
            s |= 0x00000004;                                        // LaserReady
        if (u.Errors.Count > 0)
            s |= 0x00000040;                                        // LaserError
        if (u.Setting("calibrated", "yes") == "yes")
            s |= 0x00000080;                                        // LaserCalibrated
        if (now < u.CalibratingUntil)
            s |= 0x00000800;                                        // LaserCalibrating
        double limit;
        if (double.TryParse(u.Setting("hours-limit", ""), NumberStyles.Float, Inv, out limit) && Hours(u) >= limit)
            s |= 0x00002000;                                        // OperatingHoursLimitViolated
        if (InterlockOpen(u))
            s |= 0x00008000;                                        // AnyInterlock
        return s;
    }

    static uint Faults(Unit u)
    {
        uint f = uint.Parse(u.Setting("faults", "0"), NumberStyles.HexNumber, Inv);
        if (u.IsController)
            return f;
        if (u.Setting("interlock", "closed") == "open")
            f |= 0x8;                                               // Interlock
        if (OutOfLimits(u, "SOUR:TEMP:BAS", "SOUR:TEMP:PROT:BAS"))
            f |= 0x1;                                               // BasePlateTemp
        if (OutOfLimits(u, "SOUR:TEMP:DIOD", "SOUR:TEMP:PROT:DIOD"))
            f |= 0x2;                                               // DiodeTemp
        if (OutOfLimits(u, "SOUR:TEMP:INT", "SOUR:TEMP:PROT:INT"))
            f |= 0x4;                                               // InternalTemp
        return f;
    }

    static bool OutOfLimits(Unit u, string key, string limits)
    {
        if (!u.Values.ContainsKey(key) || !u.Values.ContainsKey(limits + ":LOW") || !u.Values.ContainsKey(limits + ":HIGH"))
            return false;
        double t = double.Parse(Measured(u, key), Inv);
        return t < Num(u, limits + ":LOW") || t > Num(u, limits + ":HIGH");
    }

    static bool InterlockOpen(Unit u)
    {
        for (; u != null; u = u.Controller)
            if (u.Setting("interlock", "closed") == "open" || u.Setting("keyswitch", "closed") == "open")
                return true;
        return false;
    }

    static bool Emits(Unit u)
    {
        return u.Emitting && DateTime.Now >= u.CdrhUntil;
    }

    static double Hours(Unit u)
    {
        double h = Num(u, "SYST:DIOD:HOUR");
        if (u.EmittingSince.HasValue)
            h += (DateTime.Now - u.EmittingSince.Value).TotalHours;
        return h;
    }

    static IEnumerable<Unit> Heads(Unit u)
    {
        return Units.Values.Where(h => h.Controller == u && h.Present);
    }

    static double Num(Unit u, string key)
    {
        double v;
        return double.TryParse(u.Get(key), NumberStyles.Float, Inv, out v) ? v : 0.0;
    }
}

static class Temperature
{
    public enum Scale { C, F, K, R }

    public static bool TryScale(string s, out Scale scale)
    {
        s = s.Trim();
        scale = Scale.C;
        return s.Length == 1 && "CFKR".Contains(s) && Enum.TryParse(s, out scale);
    }

    public static double FromCelsius(double c, Scale s)
    {
        switch (s)
        {
            case Scale.F: return c * 9 / 5 + 32;
            case Scale.K: return c + 273.15;
            case Scale.R: return (c + 273.15) * 9 / 5;
            default: return c;
        }
    }
}
