using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Rallerel.RisVersion
{
    [Serializable()]
    public class VersionRis : MarshalByRefObject
    {
        #region Interne Member

        /// <summary>
        /// Gibt den ganzzahligen Versionswert der Release Version an.
        /// </summary>
        private const int RIS_RELEASE_VALUE = 5000;
        /// <summary>
        /// Gibt den ganzzahligen Versionswert der Beta Version an.
        /// </summary>
        private const int RIS_BETA_VALUE = 1000;
        /// <summary>
        /// Gibt den ganzzahligen Versionswert der Alpha Version an.
        /// </summary>
        private const int RIS_ALPHA_VALUE = 0;

        /// <summary>
        /// Regulärer Ausdruck für die gültigen Versionsnummern des .NET-Frameworks.
        /// </summary>
        private const string REGEX_PATTERN_VERSION = @"([0-9]+ *[.] *[0-9]+ *[.] *[0-9]+ *[.] *[0-9]+|[V][0-9]+ *[.] *[0-9]+ *[.] *[0-9]+ *[.] *[0-9]+)";
        /// <summary>
        /// Regulärer Ausdruck für die gültigen Versionsnummern des .NET-Frameworks ohne die Build Version.
        /// </summary>
        private const string REGEX_PATTERN_VERSION_WITHOUT_BUILD = @"([0-9]+ *[.] *[0-9]+ *[.] *[0-9]+|[V][0-9]+ *[.] *[0-9]+ *[.] *[0-9]+)";
        /// <summary>
        /// Regulärer Ausdruck für die gültigen Versionsnummern des .NET-Frameworks ohne die Build und die Revsion Version.
        /// </summary>
        private const string REGEX_PATTERN_VERSION_WITHOUT_BUILD_AND_REVISION = @"([0-9]+ *[.] *[0-9]+|[V][0-9]+ *[.] *[0-9]+)";
        /// <summary>
        /// Regulärer Ausdruck für die gültigen Versionsnummern des Rallerel Versioning Systems.
        /// </summary>
        private const string REGEX_PATTERN_VERSION_RIS = @"[V]([0-9]+ *|[0-9]+ *.[0-9]+ *)[RBA]([0-9]+ *[A-Za-z]|[0-9]+ *)";

        /// <summary>
        /// Interne Member-Variable der Hauptversion der Versionsnummer.
        /// </summary>
        private int _Major;
        /// <summary>
        /// Interne Member-Variable der Nebenversion der Versionsnummer.
        /// </summary>
        private int _Minor;
        /// <summary>
        /// Interne Member-Variable der Revisions der Versionsnummer.
        /// </summary>
        private int _Revision;
        /// <summary>
        /// Interne Member-Variable der Buildnummer der Versionsnummer.
        /// </summary>
        private int _Build;
        /// <summary>
        /// Interne Member-Variable der Versionsnummer der Rallerel-Versionsnummer.
        /// </summary>
        private string _VersionRis;

        /// <summary>
        /// Array mit den alphabethischen Zeichen, die für die Umrechnung der Versionsnummer verwendet werden.
        /// </summary>
        private string[] RIS_CHAR_CONVERT_VALUES = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J",
                                                       "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T",
                                                       "U", "V", "W", "X", "Y", "Z"};

        /// <summary>
        /// Interne Member-Variable des VersionTypes der Versionsnummer.
        /// </summary>
        private bool _IsRisVersionInstance = false;

        private string _RisMajorVersionText;
        private string _RisMinorReleaseText;

        #endregion
        #region Konstruktoren

        /// <summary>
        /// Initialisiert die VersionRis-Klasse
        /// </summary>
        public VersionRis()
        {
        }

        /// <summary>
        /// Erstellt eine neue VersionRis-Klasse.
        /// </summary>
        /// <param name="major">Die Hauptversionsnummer</param>
        /// <param name="minor"> Die Nebenversionsnummer bzw. Minor-Wert</param>
        /// <param name="revision">Release-Wert: ab 5000 = Release, ab 1000 = Beta, darunter = Alpha</param>
        /// <param name="build">Build-Wert</param>        
        public VersionRis(int major, int minor, int revision, int build)
        {
            _Major = major;
            _Minor = minor;
            _Revision = revision;
            _Build = build;
            ConvertToRisVersionNumber();
        }

        /// <summary>
        /// Erstellt eine neue VersionRis-Klasse.
        /// </summary>
        /// <param name="Versionnumber">Versionsnummer</param>
        public VersionRis(string Versionnumber)
        {
            Regex RegexVersion = new Regex(REGEX_PATTERN_VERSION);
            Regex RegexVersionWithoutBuild = new Regex(REGEX_PATTERN_VERSION_WITHOUT_BUILD, RegexOptions.IgnoreCase);
            Regex RegexVersionWithoutBuildAndRevision = new Regex(REGEX_PATTERN_VERSION_WITHOUT_BUILD_AND_REVISION, RegexOptions.IgnoreCase);
            Regex RegexRisCommonVersion = new Regex(REGEX_PATTERN_VERSION_RIS, RegexOptions.IgnoreCase);

            // The patterns are unanchored, so a shorter pattern would also match inside a longer
            // version. The four-part pattern must therefore be tested first, then three parts,
            // then two. The letter-coded scheme comes last.
            if (RegexVersion.IsMatch(Versionnumber))
            {
                try
                {
                    // The patterns allow a leading "V", and System.Version rejects letters, so
                    // every letter is stripped before parsing.
                    Versionnumber = StringRemoveAllPatterns(Versionnumber, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
                    Version tmpVersion = new Version(Versionnumber);
                    _Major = tmpVersion.Major;
                    _Minor = tmpVersion.Minor;
                    // The third dotted part is kept as the release value, which separates Alpha,
                    // Beta and Release. The fourth part is kept as the build.
                    _Revision = tmpVersion.Build;
                    _Build = tmpVersion.Revision;
                    ConvertToRisVersionNumber();
                }
                catch (ArgumentException ae)
                {
                    throw ae;
                }
            }
            else if (RegexVersionWithoutBuild.IsMatch(Versionnumber))
            {
                Versionnumber = StringRemoveAllPatterns(Versionnumber, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
                Version tmpVersion = new Version(Versionnumber);
                _Major = tmpVersion.Major;
                _Minor = tmpVersion.Minor;
                _Revision = tmpVersion.Build;
                _Build = 0;
                ConvertToRisVersionNumber();
            }
            else if (RegexVersionWithoutBuildAndRevision.IsMatch(Versionnumber))
            {
                Versionnumber = StringRemoveAllPatterns(Versionnumber, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
                Version tmpVersion = new Version(Versionnumber);
                _Major = tmpVersion.Major;
                _Minor = tmpVersion.Minor;
                _Revision = 0;
                _Build = 0;
                ConvertToRisVersionNumber();
            }
            else if (RegexRisCommonVersion.IsMatch(Versionnumber))
            {
                ConvertFromRisVersionNumber(Versionnumber);
                // Only this branch marks the instance as letter-coded. Every dotted input leaves
                // the flag false.
                _IsRisVersionInstance = true;
            }
            else
            {
                // Input that matches none of the patterns is rejected here instead of yielding a
                // zero version.
                throw new ArgumentException("Das Format der angegeben Versionsnummer " + Versionnumber + " ist nicht kompatibel und konnte nicht verarbeitet werden.");
            }
        }

        #endregion
        #region Öffentliche Eigenschaften

        /// <summary>
        /// Gibt die Systemversion zurück, die für den angegebenen Release-Wert gesetzt ist.
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(_Major, _Minor, _Revision, _Build);
            }
        }

        /// <summary>
        /// Gibt die Risversion zurück, die für den angegebenen Systemversionswert gesetzt ist.
        /// </summary>
        public string RisVersion
        {
            get
            {
                return _VersionRis;
            }
        }

        public CommonVersion CommonVersion
        {
            get
            {
                // The release value is passed as revision and the build as build, in the order the
                // constructors received them.
                return new CommonVersion(_Major, _Minor, _Revision, _Build);
            }
        }
        /// <summary>
        /// Ruft den Versiosntext der Hauptversionsnummer ab.
        /// </summary>
        public string RisMajorVersionText
        {
            get
            {
                return _RisMajorVersionText;
            }
        }

        /// <summary>
        /// Ruft den Versiosntext der Nebenversionsnummer ab.
        /// </summary>
        public string RisMinorReleaseText
        {
            get
            {
                return _RisMinorReleaseText;
            }
        }


        /// <summary>
        /// Gibt an, ob die aktuelle Instanz über eine valide Rallerel Versionsnummer verfügt.
        /// </summary>
        public bool IsRisVersionInstance
        {
            get
            {
                return _IsRisVersionInstance;
            }
            private set
            {
                _IsRisVersionInstance = value;
            }
        }
        #endregion
        #region ToString-Methodenen

        /// <summary>
        /// Gibt die Systemversion als Versionsstring zurück, die für den angegebenen Release-Wert gesetzt ist.
        /// </summary>
        /// <returns>Systemversionsstring</returns>
        public override String ToString()
        {
            // The parts come out in the same order the constructors take them: major, minor,
            // release value, build.
            return _Major + "." + _Minor + "." + _Revision + "." + _Build;
        }

        /// <summary>
        /// Gibt die Risversion als String zurück, die für den angegebenen Systemversionswert gesetzt ist.
        /// </summary>
        /// <returns>Risversionsstring</returns>
        public String ToRisVersionString()
        {
            String tmp = "";
            // An instance from the parameterless constructor has no letter-coded text yet. With
            // all fields 0 it is built on demand as "V0A0".
            if (!string.IsNullOrEmpty(_VersionRis))
            {
                tmp = _VersionRis;
            }
            else
            {
                ConvertToRisVersionNumber();
                tmp = _VersionRis;
            }
            return tmp;
        }

        /// <summary>
        /// Gibt die Systemversion als Versionsstring zurück, die für den angegebenen Release-Wert gesetzt ist.
        /// </summary>
        /// <returns>Systemversionsstring</returns>
        public String ToCommonVersionString()
        {
            return _Major + "." + _Minor + "." + _Revision + "." + _Build;
        }


        /// <summary>
        /// Gibt die Systemversion als Versionsstring zurück, die für den angegebenen Release-Wert gesetzt ist.
        /// </summary>
        /// <returns>Systemversionsstring</returns>
        public String ToVersionString()
        {
            return Version.ToString();                
        }
        #endregion

        #region Interne Funktionen
        /// <summary>
        /// Gibt den boolschen Wert, ob die Versionen gleich sind
        /// </summary>
        /// <param name="FirstVersion">Zuerst zu prüfende Version</param>
        /// <param name="SecondVersion">Zuletzt zu prüfende Version</param>
        /// <returns>boolscher Wert</returns>
        private bool isVersionEqual(Version FirstVersion, Version SecondVersion)
        {
            bool ret = false;
            // Relies on System.Version.CompareTo, which compares all four fields.
            if (FirstVersion.CompareTo(SecondVersion) == 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Gibt den boolschen Wert zurück, ob die Parameter-Version größer oder gleich der Klassen-Version ist
        /// </summary>
        /// <param name="Version">Versionsnummer, die überprüft werden soll</param>
        /// <returns>boolscher Wert</returns>
        private bool isVersionEqualOrHigher(Version Version, Version MinVersion)
        {
            bool ret = false;

            // The versions are compared field by field from Major down to Revision (Build holds the
            // release value, Revision the build). The first field that differs decides, and a
            // full tie ends in true.
            if (Version.Major < MinVersion.Major)
            {
                ret = false;
            }
            else if (Version.Major > MinVersion.Major)
            {
                ret = true;
            }
            else if (Version.Minor < MinVersion.Minor)
            {
                ret = false;
            }
            else if (Version.Minor > MinVersion.Minor)
            {
                ret = true;
            }
            else if (Version.Build < MinVersion.Build)
            {
                ret = false;
            }
            else if (Version.Build > MinVersion.Build)
            {
                ret = true;
            }
            else if (Version.Revision < MinVersion.Revision)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Gibt den boolschen Wert zurück, ob die Parameter-Version kleiner oder gleich der Klassen-Version ist
        /// </summary>
        /// <param name="Version">Versionsnummer, die überprüft werden soll</param>
        /// <returns>boolscher Wert</returns>
        private bool isVersionEqualOrLower(Version Version, Version MaxVersion)
        {
            bool ret = false;

            // This mirrors isVersionEqualOrHigher with the directions reversed. The first
            // differing field decides, and a full tie ends in true.
            if (Version.Major > MaxVersion.Major)
            {
                ret = false;
            }
            else if (Version.Major < MaxVersion.Major)
            {
                ret = true;
            }
            else if (Version.Minor > MaxVersion.Minor)
            {
                ret = false;
            }
            else if (Version.Minor < MaxVersion.Minor)
            {
                ret = true;
            }
            else if (Version.Build > MaxVersion.Build)
            {
                ret = false;
            }
            else if (Version.Build < MaxVersion.Build)
            {
                ret = true;
            }
            else if (Version.Revision > MaxVersion.Revision)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }


        #endregion

        #region Versionsvergleichsmethoden        
        /// <summary>
        /// Gibt den ganzzahligen Wert zurück, ob die Parameter-Version größer oder kleiner der klassen-Version ist.
        /// </summary>
        /// <param name="version">Versionsnummer</param>
        /// <returns>ganzzahlige Wert, entsprechend größer ist benutzt</returns>
        public int CompareTo(VersionRis version)
        {
            // The argument is compared against this instance, so the sign is the reverse of the
            // usual CompareTo convention. The result is positive when the argument is the higher
            // version.
            return version.Version.CompareTo(Version);
        }

        /// <summary>
        /// Gibt den boolschen Wert zurück, ob die Parameter-Version größer ist
        /// </summary>
        /// <param name="version">Versionsnummer, die überprüft werden soll</param>
        /// <returns>boolscher Wert</returns>
        public bool IsHigher(VersionRis version)
        {
            bool ret = false;
            // Equal versions are excluded first because the following check also returns true on a
            // tie. This makes IsHigher strict: it is true only when the argument is greater than
            // this instance.
            if (!isVersionEqual(Version, version.Version))
            {
                if (isVersionEqualOrHigher(version.Version, Version))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gibt den boolschen Wert zurück, ob die Parameter-Version kleiner ist
        /// </summary>
        /// <param name="version">Versionsnummer, die überprüft werden soll</param>
        /// <returns>boolscher Wert</returns>
        public bool IsLower(VersionRis version)
        {
            bool ret = false;
            // Equal versions are excluded first so that IsLower is true only when the argument is
            // strictly lower than this instance.
            if (!isVersionEqual(Version, version.Version))
            {
                if (isVersionEqualOrLower(version.Version, Version))
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion

        #region weitere helper Funktionen

        /// <summary>
        /// Entfernt alle gewünschen Textbausteine aus der übergebenen Zeichenkette.
        /// </summary>
        /// <param name="strInput">Textstring</param>
        /// <param name="strPatterns">Textbausteine, die entfernt werden sollen</param>
        /// <returns>bereinigter Textstring</returns>
        private string StringRemoveAllPatterns(string strInput, string strPatterns)
        {
            // Each character of strPatterns is removed on its own wherever it occurs. The string
            // is not treated as one substring.
            string strOutput = strInput;
            for (int i = 0; i < strPatterns.Length; i++)
                strOutput = strOutput.Replace(strPatterns[i].ToString(), "");

            return strOutput;
        }
        #endregion

        #region umzuwandelnde Textfunktionen 

        /// <summary>
        /// Gibt den Wert des Release-Buchstabens in der ReleaseNumber
        /// nach Buchstabenkonvention zurück.
        /// </summary>
        /// <param name="Release">Release-Buchstabe</param>
        /// <returns>RIS-Konvention (z.B. B gibt 2)</returns>
        private int GetReleaseCharacterValue(string Release)
        {
            // Returns the 1-based alphabet position of the letter that comes earliest in A to Z
            // and is contained anywhere in the text, not the first letter of the text. "1C" gives
            // 3, "DB" gives 2, and text without letters gives 0.
            int index = 0;
            bool invalidChar = false;
            string ReleaseTmp = Release.ToUpper();
            for (index = 0; index < RIS_CHAR_CONVERT_VALUES.Length; index++)
            {
                if (ReleaseTmp.Contains(RIS_CHAR_CONVERT_VALUES[index]))
                {
                    //anstatt index+1
                    index++;
                    invalidChar = true;
                    break;
                }
            }
            if (!invalidChar)
                index = 0;
            return index;
        }

        /// <summary>
        /// Konvertiert die string-Version in die ganzzahligen der VersionRis-Klasse um.
        /// </summary>
        /// <param name="VersionNumber">Versionsnummer</param>
        private void ConvertFromRisVersionNumber(string VersionNumber)
        {
            _Major = -1;
            _Minor = -1;
            _Revision = -1;
            _Build = 0;
            string Major = "";
            string Minor = "";
            string Release = "";
            if (!string.IsNullOrEmpty(VersionNumber))
            {
                // Worked example: "V2.R-1c" becomes "V2R1C" here. The major text is then "V2", the
                // minor text is "R1C", the letter part "1C" gives 3, and _Revision becomes 5003.
                VersionNumber = StringRemoveAllPatterns(VersionNumber, ".,_-");
                VersionNumber = VersionNumber.ToUpper();
                Release = VersionNumber;
                _VersionRis = VersionNumber;
                // The stage is the first of "R", "B" and "A" in the string; a suffix letter after
                // the minor digits may be one of these letters too, e.g. "V2A1R".
                int stagePosition = Release.IndexOfAny(new char[] { 'R', 'B', 'A' });
                if (stagePosition != -1 && Release[stagePosition] == 'R')
                {
                    Major = Release.Substring(0, Release.IndexOf("R"));
                    Minor = Release.Replace(Major, "");
                    _RisMinorReleaseText = Minor;
                    _RisMajorVersionText = Major;
                    Major = StringRemoveAllPatterns(Major, "V");
                    _Revision = RIS_RELEASE_VALUE;
                    // The first character of the minor text is the stage letter itself, so it is
                    // dropped before the suffix letter is looked up.
                    _Revision = _Revision + GetReleaseCharacterValue(Minor.Remove(0,1));
                }
                else if (stagePosition != -1 && Release[stagePosition] == 'B')
                {
                    Major = Release.Substring(0, Release.IndexOf("B"));
                    Minor = Release.Replace(Major, "");
                    _RisMinorReleaseText = Minor;
                    _RisMajorVersionText = Major;
                    Major = StringRemoveAllPatterns(Major, "V");
                    _Revision = RIS_BETA_VALUE;
                    _Revision = _Revision + GetReleaseCharacterValue(Minor.Remove(0, 1));
                }
                else if (Release.IndexOf("A") != -1)
                {
                    Major = Release.Substring(0, Release.IndexOf("A"));
                    Minor = Release.Replace(Major, "");
                    _RisMinorReleaseText = Minor;
                    _RisMajorVersionText = Major;
                    Major = StringRemoveAllPatterns(Major, "V");
                    _Revision = RIS_ALPHA_VALUE;
                    _Revision = _Revision + GetReleaseCharacterValue(Minor.Remove(0, 1));
                }
            }
            // Only the digits of the minor text remain, e.g. "R1C" becomes "1".
            Minor = StringRemoveAllPatterns(Minor, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz.,_-");
            // TryParse writes 0 when the text is empty or not a number, which overwrites the -1
            // set above.
            Int32.TryParse(Major, out _Major);
            Int32.TryParse(Minor, out _Minor);
            if (_Major == -1 && _Minor == -1)
            {
                _Revision = -1;
            }
        }

        /// <summary>
        /// Konvertiert die ganzzahligen Versionsinformation in die RIS-Version
        /// </summary>
        private void ConvertToRisVersionNumber()
        {
            /* Versionsnummer aufbauen */
            string Version = "V" + _Major;
            _RisMajorVersionText = Version;
            // Worked example: _Revision 5003 gives 3 here, so the suffix letter is "c". Values of
            // 0 or above 26 add no letter.
            int MajorRelease = (_Revision % RIS_BETA_VALUE);
            string Second = "";
            if (MajorRelease > 0 && MajorRelease <= RIS_CHAR_CONVERT_VALUES.Length)
            {
                Second = RIS_CHAR_CONVERT_VALUES[MajorRelease - 1].ToLower();
            }
            // Only the thousands decide the stage. 5003 gives 5 and becomes "R", 1000 to 1999
            // gives 1 and becomes "B", and every other value (0 to 999, but also 2000 to 4999 or
            // 6000 and above) becomes "A".
            int versionHighValue = ((_Revision - MajorRelease) / RIS_BETA_VALUE);
            if (versionHighValue == 5)
            {
                Version += "R";
            }
            else if (versionHighValue == 1)
            {
                Version += "B";
            }
            else
            {
                Version += "A";
            }
            // For major 2, minor 1 and revision 5003 this yields "V2R1c".
            Version = Version + _Minor + Second.ToLower();
            // The minor text is whatever follows the major text, e.g. "R1c".
            _RisMinorReleaseText = Version.Replace(_RisMajorVersionText, "");
            _VersionRis = Version;
        }
        #endregion
    }
    [Serializable()]
    public class CommonVersion : MarshalByRefObject
    {
        /// <summary>
        /// Interne Member-Variable der Hauptversion der Versionsnummer.
        /// </summary>
        private int _Major;
        /// <summary>
        /// Interne Member-Variable der Nebenversion der Versionsnummer.
        /// </summary>
        private int _Minor;
        /// <summary>
        /// Interne Member-Variable der Revisions der Versionsnummer.
        /// </summary>
        private int _Revision;
        /// <summary>
        /// Interne Member-Variable der Buildnummer der Versionsnummer.
        /// </summary>
        private int _Build;

        public CommonVersion(int major, int minor, int revision, int build)
        {
            _Major = major;
            _Minor = minor;
            _Revision = revision;
            _Build = build;
        }

        /// <summary>
        /// The build is not set here, so it keeps its default of 0.
        /// </summary>
        public CommonVersion(int major, int minor, int revision)
        {
            _Major = major;
            _Minor = minor;
            _Revision = revision;
        }

        public int Major
        {
            get
            {
                return _Major;
            }
        }
        public int Minor
        {
            get
            {
                return _Minor;
            }
        }
        public int Build
        {
            get
            {
                return _Build;
            }
        }
        public int Revision
        {
            get
            {
                return _Revision;
            }
        }
        /// <summary>
        /// The order is major, minor, revision, build, which matches the order VersionRis.ToString
        /// uses.
        /// </summary>
        public override string ToString()
        {
            return _Major.ToString() + "." + _Minor.ToString() + "." + _Revision.ToString() + "." + _Build.ToString();
        }
    }
}
