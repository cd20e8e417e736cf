/*
 * Makes sure a SQLite database holds eight record tables: Create runs one CREATE TABLE IF NOT
 * EXISTS statement for each, in array order, on the connection it is given. Tables already in the
 * file are left as they are, so the same call works for a blank file and for an existing one, and
 * running it twice changes nothing. The column names and types here must match the names the
 * record classes read with GetOrdinal and write in their INSERT and UPDATE statements.
 */
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// The tables of the record classes in this folder. A new project and an opened one get
    /// any of them that the file lacks.
    /// </summary>
    static class RecordTables
    {
        /// <summary>
        /// The tables declare no keys, indexes or constraints, so nothing in the schema stops two
        /// rows from sharing an ID. The record classes find rows only by their ID and PageID
        /// columns. No table refers to another through the schema, so the order of the entries does
        /// not matter.
        /// </summary>
        private static readonly string[] Statements =
        {
            "CREATE TABLE IF NOT EXISTS MessageBoardModules (MessageBoardModuleID INTEGER, MessageBoardModuleName TEXT, PageID INTEGER, MessageBoardModuleLeft INTEGER, MessageBoardModuleTop INTEGER, MessageBoardID INTEGER, UndoButtonID INTEGER, RedoButtonID INTEGER, ClearButtonID INTEGER, SaveButtonID INTEGER, ColorButtonID INTEGER, TransitionID INTEGER)",
            "CREATE TABLE IF NOT EXISTS VideoGalleryFiles (VideoGalleryModuleID INTEGER, PageID INTEGER, VideoFileName TEXT, VideoOrder INTEGER)",
            "CREATE TABLE IF NOT EXISTS PictureGalleryModules (PictureGalleryModuleID INTEGER, PictureGalleryModuleName TEXT, PageID INTEGER, PictureGalleryModuleLeft INTEGER, PictureGalleryModuleTop INTEGER, PictureID INTEGER, FirstButtonID INTEGER, PreviousButtonID INTEGER, NextButtonID INTEGER, LastButtonID INTEGER, TransitionID INTEGER)",
            "CREATE TABLE IF NOT EXISTS ProjectSettings (Version TEXT, Password TEXT, HomePageID INTEGER, FullScreen INTEGER, WindowWidth REAL, WindowHeight REAL, WindowLeft REAL, WindowTop REAL, EnableIdlePage INTEGER, IdlePageID INTEGER, IdleSeconds INTEGER, AutoShutdown INTEGER, ShutdownTime DATETIME, HideCursor INTEGER, HideRightClickMenu INTEGER, SPK TEXT)",
            "CREATE TABLE IF NOT EXISTS TextBlocks (TextBlockID INTEGER, TextBlockName TEXT, PageID INTEGER, RtfFileName TEXT, LineHeight REAL, BackMode INTEGER, BackColor TEXT, GradientColor1 TEXT, GradientColor2 TEXT, PictureFileName TEXT, BorderColor TEXT, BorderThickness INTEGER, CornerRadius REAL, BorderPadding REAL, BorderShadowEnabled INTEGER, BorderShadowDepth REAL, BorderShadowDirection REAL, BorderShadowColor TEXT, BorderShadowOpacity REAL, BorderShadowBlurRadius REAL, TextShadowEnabled INTEGER, TextShadowDepth REAL, TextShadowDirection REAL, TextShadowColor TEXT, TextShadowOpacity REAL, TextShadowBlurRadius REAL, TextBlockLeft INTEGER, TextBlockTop INTEGER, TextBlockWidth INTEGER, TextBlockHeight INTEGER, Angle REAL, TransitionID INTEGER)",
            "CREATE TABLE IF NOT EXISTS VideoGalleryModules (VideoGalleryModuleID INTEGER, VideoGalleryModuleName TEXT, PageID INTEGER, VideoGalleryModuleLeft INTEGER, VideoGalleryModuleTop INTEGER, VideoID INTEGER, FirstButtonID INTEGER, PreviousButtonID INTEGER, NextButtonID INTEGER, LastButtonID INTEGER, TransitionID INTEGER)",
            "CREATE TABLE IF NOT EXISTS Videos (VideoID INTEGER, VideoName TEXT, PageID INTEGER, VideoFileName TEXT, BorderColor TEXT, BorderThickness INTEGER, CornerRadius REAL, BorderShadowEnabled INTEGER, BorderShadowDepth REAL, BorderShadowDirection REAL, BorderShadowColor TEXT, BorderShadowOpacity REAL, BorderShadowBlurRadius REAL, VideoLeft INTEGER, VideoTop INTEGER, VideoWidth INTEGER, VideoHeight INTEGER, Angle REAL, LoopPlay INTEGER, TransitionID INTEGER)",
            "CREATE TABLE IF NOT EXISTS WebModules (WebModuleID INTEGER, WebModuleName TEXT, PageID INTEGER, WebModuleLeft INTEGER, WebModuleTop INTEGER, WebID INTEGER, HomeButtonID INTEGER, GoBackButtonID INTEGER, GoForwardButtonID INTEGER, RefreshButtonID INTEGER, ScrollUpButtonID INTEGER, ScrollDownButtonID INTEGER, KeyboardButtonID INTEGER, TransitionID INTEGER)",
        };

        /// <summary>
        /// No transaction wraps the loop. If a statement throws, the tables created before it stay
        /// and the rest are not attempted. An existing table is never altered, so a file whose
        /// table has fewer columns keeps that layout.
        /// </summary>
        public static void Create(SQLiteConnection connection)
        {
            foreach (string statement in Statements)
            {
                new SQLiteCommand(statement, connection).ExecuteNonQuery();
            }
        }
    }
}
