using Microsoft.Win32;
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace MPMileage
{
    /// <summary>
    /// The licence and trial check. The registration (name and key) and the trial's start date are
    /// kept under HKEY_CURRENT_USER\Software\MPMileage. An unregistered copy runs as a trial for
    /// TrialDays days from its first start.
    /// </summary>
    internal class KeyVerifier
    {
        private const string RegistryKeyName = "Software\\MPMileage";
        private const string DateFormat = "yyyy-MM-dd";
        private const int TrialDays = 30;

        private bool _bTrial;
        private bool _bExpired;

        internal KeyVerifier()
        {
            _bTrial = true;
            _bExpired = false;
        }

        /// <summary>
        /// Reads the licence data and records the trial's start on the first use. Returns false
        /// only when the licence data can't be read or written.
        /// </summary>
        internal bool CheckKeyOkay()
        {
            try
            {
                using( RegistryKey key = Registry.CurrentUser.CreateSubKey( RegistryKeyName ) )
                {
                    _bTrial = !KeyMatches( (string)key.GetValue( "Name", "" ), (string)key.GetValue( "Key", "" ) );

                    string sStart = (string)key.GetValue( "TrialStart", null );
                    if( sStart == null )
                    {
                        sStart = DateTime.Today.ToString( DateFormat, CultureInfo.InvariantCulture );
                        key.SetValue( "TrialStart", sStart );
                    }
                    DateTime dtStart = DateTime.ParseExact( sStart, DateFormat, CultureInfo.InvariantCulture );
                    _bExpired = _bTrial && ( DateTime.Today - dtStart ).TotalDays > TrialDays;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        internal bool TrialLicense { get { return _bTrial; } }

        internal bool Expired { get { return _bExpired; } }

        internal bool ShowBuyButtons { get { return _bTrial; } }

        /// <summary>
        /// Stores the name and key when the key belongs to the name; returns false otherwise.
        /// </summary>
        internal bool CheckAndSetKey( string name, string key )
        {
            if( !KeyMatches( name, key ) )
                return false;
            try
            {
                using( RegistryKey regKey = Registry.CurrentUser.CreateSubKey( RegistryKeyName ) )
                {
                    regKey.SetValue( "Name", name.Trim() );
                    regKey.SetValue( "Key", key.Trim() );
                }
            }
            catch
            {
                return false;
            }
            _bTrial = false;
            _bExpired = false;
            return true;
        }

        /// <summary>
        /// A key is the first ten bytes, in hex, of a SHA-256 digest of the trimmed name.
        /// </summary>
        private bool KeyMatches( string name, string key )
        {
            if( name == null || key == null || name.Trim().Length == 0 )
                return false;
            using( SHA256 sha = SHA256.Create() )
            {
                byte[] digest = sha.ComputeHash( Encoding.UTF8.GetBytes( "MPMileage|" + name.Trim() ) );
                return string.Equals( BitConverter.ToString( digest, 0, 10 ).Replace( "-", "" ), key.Trim(),
                    StringComparison.OrdinalIgnoreCase );
            }
        }
    }
}
