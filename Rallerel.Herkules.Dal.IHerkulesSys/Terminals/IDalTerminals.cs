using System;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Terminals
{
    /// <summary>
    /// Contract des Datenzugriffs für Terminals
    /// </summary>
    /// <remarks>
    /// Dokumentation  : IMS_IDalTerminals.doc
    /// Testfall       : TestClass_IDalTerminals.cs
    /// Beschreibung   : Funktionssatz für Terminals-Datenzugriff.
    /// </remarks>
    public interface IDalTerminals
    {
        #region Public Functions
        /// <summary>
        /// Anlegen eines Terminals
        /// </summary>
        /// <param name="title">der Titel des Terminals</param>
        /// <param name="terminalNr">der Nummer des Terminal</param>
        /// <param name="branchId">der ID des Branch</param>
        /// <returns>Guid: die ID des Terminals</returns>
        Guid CreateTerminal(string title, int terminalNr, Guid branchId);
        /// <summary>
        /// Aktualisieren eines Terminals
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="title">der Titel des Terminal</param>
        /// <param name="terminalNr">der Nummer des Terminal</param>
        /// <param name="branchId">der ID des Branch</param>
        /// <returns>void</returns>
        void UpdateTerminal(Guid terminalId, string title, int terminalNr, Guid branchId);
        /// <summary>
        /// Löschen eines Terminals
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <returns>void</returns>
        void DeleteTerminal(Guid terminalId);


        /// <summary>
        /// Liefert ein Terminals anhand ihres IDs
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <returns>DataSetTerminals</returns>
        DataSetTerminals GetTerminalById(Guid terminalId);
        /// <summary>
        /// Liefert eine Terminals anhand ihrer Nr. und der branchId
        /// </summary>
        /// <param name="terminalNr">die Nummer des Terminals</param>
        /// <param name="branchId">der ID des Branch</param>
        /// <returns>DataSetTerminals</returns>
        DataSetTerminals GetTerminalByNr(int terminalNr, Guid branchId);
        /// <summary>
        /// Liefert Terminals die einer Branch angehören
        /// </summary>
        /// <param name="branchId">der ID des Branch</param>
        /// <returns>DataSetTerminals</returns>
        DataSetTerminals GetTerminalsByBranchId(Guid branchId);
        /// <summary>
        /// Liefert alle Terminals
        /// </summary>
        /// <returns>DataSetTerminals</returns>
        DataSetTerminals GetTerminals();

        #endregion

    }
}
