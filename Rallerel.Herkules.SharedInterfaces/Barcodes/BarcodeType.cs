/*
 * Defines the barcode kinds the program knows, each pairing a Guid and display text with two
 * delegates, one to test a check digit and one to generate it. The static constructor builds two
 * shared instances, EAN13 and EAN8, and both use the same BarcodeManager test and generate
 * methods. BarcodeTypen lists these kinds by acting as its own enumerator. Each Instance() call
 * returns a new object whose MoveNext goes from no current item to EAN13, then to EAN8, and then
 * stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Rallerel.Herkules.SharedInterfaces.Misc;

namespace Rallerel.Herkules.SharedInterfaces.Barcodes
{
    /// <summary>
    /// Holds one barcode kind; the check-digit delegates are public fields, so callers invoke them
    /// directly and may replace them.
    /// </summary>
    public class BarcodeType : LookUpObject<Guid, String>
    {
        public TestCheckSumm TestCheckSummMethod;
        public GenerateCheckSumm GenerateCheckSummMethod;

        public BarcodeType(Guid barcodeId, String displayText, TestCheckSumm testMethod, GenerateCheckSumm generateMethod)
            : base(barcodeId, displayText, "{1}")
        {
            this.TestCheckSummMethod = testMethod;
            this.GenerateCheckSummMethod = generateMethod;
        }
    }

    public class BarcodeTypen : IEnumerable<BarcodeType>, IEnumerator<BarcodeType>
    {
        private static BarcodeType _ean13;
        private static BarcodeType _ean8;

        private BarcodeType _current;

        #region IEnumerable Member

        /// <summary>
        /// Returns this object rather than a new enumerator, so the position is shared between the
        /// instance and every loop over it; call Reset or take a new Instance() before enumerating
        /// again.
        /// </summary>
        public IEnumerator<BarcodeType> GetEnumerator()
        {
            return this;
        }

        #endregion

        #region IEnumerable Member

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this;
        }

        #endregion

        /// <summary>
        /// Private, so instances come only from Instance().
        /// </summary>
        private BarcodeTypen()
        {
        }

        /// <summary>
        /// Runs once before the type is first used, so EAN13 and EAN8 are the same objects
        /// everywhere, which MoveNext relies on when it compares by reference.
        /// </summary>
        static BarcodeTypen()
        {
            _ean13 = new BarcodeType(new Guid("{DA99E618-943A-4a8b-87B8-9439EE6A9B44}"), "EAN13", new TestCheckSumm(BarcodeManager.TestModulo10CheckSumm), new GenerateCheckSumm(BarcodeManager.GetModulo10CheckSumm));
            _ean8 = new BarcodeType(new Guid("{70B06FEC-9ADA-44c1-B035-3BC352FF3FD4}"), "EAN8", new TestCheckSumm(BarcodeManager.TestModulo10CheckSumm), new GenerateCheckSumm(BarcodeManager.GetModulo10CheckSumm));
        }

        public static BarcodeTypen Instance()
        {
            return new BarcodeTypen();
        }

        public static BarcodeType EAN13
        {
            get { return BarcodeTypen._ean13; }
        }
        public static BarcodeType EAN8
        {
            get { return BarcodeTypen._ean8; }
        }
        public BarcodeType Current
        {
            get { return this._current; }
            private set { this._current = value; }
        }

        #region IDisposable Member

        public void Dispose()
        {
            // do nothing
        }

        #endregion

        #region IEnumerator Member

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>
        /// Walks a fixed order by reference comparison: null gives EAN13 and true, EAN13 gives EAN8
        /// and true, and EAN8 or any other value returns false and leaves Current unchanged.
        /// </summary>
        public bool MoveNext()
        {
            bool moved = false;
            if (this.Current == null)
            {
                this.Current = BarcodeTypen.EAN13;
                moved = true;
            }
            else
            {
                if (this.Current == BarcodeTypen.EAN13)
                {
                    this.Current = BarcodeTypen.EAN8;
                    moved = true;
                }
            }
            return moved;
        }

        /// <summary>
        /// Clearing Current makes the next MoveNext start again at EAN13.
        /// </summary>
        public void Reset()
        {
            this.Current = null;
        }

        #endregion
    }
}
