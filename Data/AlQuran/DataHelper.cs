/*
 * Reads the Quran text, its structure and two translations from a read-only SQLite file, and
 * lists, stores and deletes bookmarks in a second SQLite database named by the app config. The
 * public methods share one pattern: each builds a fresh connection and command and sets the query
 * text, in most of them chosen by which arguments are 0 or above 0. Each then runs the command
 * and, on success, disposes the command, closes the connection and clears the pools. The only
 * state shared between calls is the read-only connection string, so the methods can run in any
 * order. The listing methods supply the part, type, surah, ruku and verse IDs that VerseList takes
 * as filters, with 0 meaning no filter throughout. The three searches page by LineID, and
 * BookmarkInfo turns a stored LineID back into its part, surah, verse and ruku.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using PrayerTimes.Settings;

#endregion

namespace PrayerTimes.Data.AlQuran
{
    /// <summary>
    /// Static data access over two SQLite files: the bundled Quran text, opened read-only, and the
    /// database at Config.appConfig.connection, which holds the bookmarks. Every list method
    /// returns an empty list when nothing matches and null when the query or read throws, so
    /// callers must tell these two cases apart.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Read Only=True means no method may write through this connection string. Bookmarks are
        /// written through Config.appConfig.connection instead.
        /// </summary>
        private static readonly string QuranDatabase = "data source=" + Config.WorkingFolder + "Alquran.ptd;Version=3; Read Only=True;";

        #region List Chapters

        /// <summary>
        /// Lists every part ordered by ID. The display name carries the ID in front, so ID 3 with
        /// name N becomes "3 N".
        /// </summary>
        public static List<Chapter> ChapterList()
        {
            // The list is only swapped for null inside the catch, so a ChapterList table with no
            // rows comes back as an empty list of length 0, never as null.
            var list = new List<Chapter>();
            // A new connection object is built on each call from the shared read-only string.
            // Nothing stays open between calls, so no call depends on an earlier one having run.
            var myconnection = new SQLiteConnection(QuranDatabase);
            // The command is bound to the connection here but runs only after Open below. Order By
            // ChapterID returns the parts starting from the lowest ID.
            var cmd = new SQLiteCommand("Select ChapterID, ChapterName from ChapterList Order By ChapterID", myconnection);
            // Everything from Open to the final cleanup sits in one try. A failure at any step,
            // even after some rows were read, ends in the catch and returns null rather than a
            // partial list.
            try
            {
                // If Open throws, the state check in the catch finds the connection still closed,
                // so only the command is disposed.
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                // Read returns false once the rows run out. A table with no rows skips the loop
                // entirely and leaves the list empty.
                while (recset.Read())
                {
                    var chapter = new Chapter();
                    // Convert.ToInt32 throws on a DBNull ChapterID. That sends the whole call into
                    // the catch, and the rows already added are dropped with the list.
                    chapter.ChapterID = Convert.ToInt32(recset["ChapterID"]);
                    // The prefix is built from the ID already converted, so ID 12 with name N
                    // becomes "12 N". Code that needs the bare name has to remove this prefix
                    // itself.
                    chapter.ChapterName = chapter.ChapterID.ToString() + " " + recset["ChapterName"].ToString();
                    list.Add(chapter);
                }

                // The reader is disposed first, then the command, and the connection is closed
                // last. This frees the statement before the connection it runs on goes away.
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                // Clearing the pools after each close leaves no pooled connection holding the
                // database file between calls.
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                // The catch can run before Open succeeded, so the state is checked before closing.
                // The reader is declared inside the try and is not reachable here.
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                // The command is disposed on this path too, so a failed call leaves no live
                // command behind.
                cmd.Dispose();
                // Null tells the caller the read failed, as opposed to an empty list, which means
                // no rows.
                list = null;
            }
            // The result is a filled list, an empty list, or null after a failure.
            return list;
        }

        #endregion

        #region List Surah Type

        /// <summary>
        /// Lists surah types. A chapterID of 0 means all parts; a value above 0 keeps only the
        /// types that have a surah in that part.
        /// </summary>
        public static List<SurahType> SurahTypeList(int chapterID, bool includeAll)
        {
            // With includeAll set, the list already holds the "--All--" entry before the query
            // runs, so a query that finds no types still returns one item rather than none.
            var list = new List<SurahType>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // Only exactly 0 picks the unfiltered query. Any other value, a negative one included,
            // takes the join below. A part ID that exists nowhere matches no rows and gives an
            // empty list, or just the "--All--" entry.
            if (chapterID == 0)
            {
                // This unfiltered query sorts types by name, not by ID. The filtered query below
                // has no Order By, so its rows come in whatever order SQLite returns them.
                cmd.CommandText = "SelecT SurahTypeID, SurahType From SurahType Order By SurahType";
            }
            else
            {
                // QuranStructure has one row per line, so the join repeats each type many times.
                // Distinct collapses those repeats to one row per type.
                cmd.CommandText =
                    "SelecT Distinct st.SurahTypeID, st.SurahType From SurahType st inner join SurahList s on s.SurahTypeID = st.SurahTypeID inner join quranStructure qs on qs.SurahID = s.SurahID Where qs.ChapterID=" +
                    chapterID.ToString();
            }
            // When includeAll is true and the query fails, the catch replaces the whole list with
            // null, so the "--All--" entry is lost too.
            try
            {
                // The "--All--" entry uses ID 0, the same value the query methods read as "no
                // filter", so picking it needs no special case in the caller.
                if (includeAll)
                {
                    var stype = new SurahType();
                    stype.SurahTypeID = 0;
                    stype.SurahTypeName = "--All--";
                    list.Add(stype);
                }

                // The connection opens only after the placeholder is added, so building the
                // placeholder never touches the database.
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    var stype = new SurahType();
                    // The SurahType column holds the display text, and it goes into SurahTypeName.
                    // The ID and the text come from the same row, so they always belong together.
                    stype.SurahTypeID = Convert.ToInt32(recset["SurahTypeID"]);
                    stype.SurahTypeName = recset["SurahType"].ToString();
                    list.Add(stype);
                }

                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region List Surah

        /// <summary>
        /// Lists surahs, filtered by part and by type. Each filter is off when its value is 0. A
        /// negative value matches none of the four branches, so no query text is set and the call
        /// ends in the catch and returns null.
        /// </summary>
        public static List<Surah> SurahList(int chapterID, int surahTypeID, bool includeAll)
        {
            // Like the other list methods, the list is replaced by null only on failure. An empty
            // result with includeAll false is a valid empty list.
            var list = new List<Surah>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // The four branches cover each mix of 0 and above 0 for the two filters. For example,
            // chapterID 3 with surahTypeID 0 takes the second branch and lists each surah that has
            // at least one line in part 3.
            if (chapterID == 0 && surahTypeID == 0)
            {
                // Every branch inner joins SurahType, so a surah whose SurahTypeID has no row in
                // SurahType is left out of all four queries.
                cmd.CommandText =
                    "Select s.SurahID, s.SurahTypeID, st.SurahType, s.SurahName, s.Meaning, s.TotalVerses, s.TotalRukus, s.RevelationOrder, s.Notes from surahList s inner join SurahType st on st.SurahTypeID = s.SurahTypeID order by SurahID";
            }
            else if (chapterID > 0 && surahTypeID == 0)
            {
                // Distinct is needed because the join to QuranStructure gives one row per line of
                // the surah in that part.
                cmd.CommandText =
                    "Select distinct s.SurahID, s.SurahTypeID, st.SurahType, s.SurahName, s.Meaning, s.TotalVerses, s.TotalRukus, s.RevelationOrder, s.Notes from surahList s inner join SurahType st on st.SurahTypeID = s.SurahTypeID inner join QuranStructure qs on qs.SurahID = s.SurahID Where qs.ChapterID=" +
                    chapterID.ToString() + " order by s.SurahID";
            }
            else if (chapterID == 0 && surahTypeID > 0)
            {
                // The type filter alone reads s.SurahTypeID from SurahList. No join to
                // QuranStructure is made, so no Distinct is needed and each surah appears once.
                cmd.CommandText =
                    "Select s.SurahID, s.SurahTypeID, st.SurahType, s.SurahName, s.Meaning, s.TotalVerses, s.TotalRukus, s.RevelationOrder, s.Notes from surahList s inner join SurahType st on st.SurahTypeID = s.SurahTypeID Where s.SurahTypeID=" +
                    surahTypeID.ToString() + " order by SurahID";
            }
            else if (chapterID > 0 && surahTypeID > 0)
            {
                // With both filters set, the query lists the surahs of that type that have lines
                // in that part. Distinct again folds the rows produced per line into one row per
                // surah.
                cmd.CommandText =
                    "Select distinct s.SurahID, s.SurahTypeID, st.SurahType, s.SurahName, s.Meaning, s.TotalVerses, s.TotalRukus, s.RevelationOrder, s.Notes from surahList s inner join SurahType st on st.SurahTypeID = s.SurahTypeID inner join QuranStructure qs on qs.SurahID = s.SurahID Where qs.ChapterID=" +
                    chapterID.ToString() + " and s.SurahTypeID=" + surahTypeID.ToString() + " order by s.SurahID";
            }
            // As in SurahTypeList, the placeholder is added before Open, and a later failure
            // discards it along with the rows.
            try
            {
                // The placeholder carries ID 0 and empty fields so that binding it behaves like
                // any other surah and still means "no filter".
                if (includeAll)
                {
                    Surah surah = new Surah();
                    surah.NameMeaning = "";
                    surah.Notes = "";
                    surah.RevelationOrder = 0;
                    surah.SurahID = 0;
                    surah.SurahName = "--All--";
                    surah.SurahTypeID = 0;
                    surah.SurahTypeName = "";
                    surah.TotalRukus = 0;
                    surah.TotalVerses = 0;
                    list.Add(surah);
                }
                // If no branch set the query text, as with a negative argument, the failure shows
                // up here or at ExecuteReader, and the catch returns null.
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    Surah surah = new Surah();
                    // ToString on a DBNull gives an empty string, so a missing Meaning or Notes
                    // value becomes an empty string and does not fail.
                    surah.NameMeaning = recset["Meaning"].ToString();
                    surah.Notes = recset["Notes"].ToString();
                    // Convert.ToInt32 throws on a DBNull, so a missing RevelationOrder, TotalRukus
                    // or TotalVerses ends the call with null.
                    surah.RevelationOrder = Convert.ToInt32(recset["RevelationOrder"]);
                    // The ID is converted before the name is built, because the name uses this
                    // converted value for its prefix.
                    surah.SurahID = Convert.ToInt32(recset["SurahID"]);
                    // The ID is put in front of the name, so surah 2 named N shows as "2 N".
                    surah.SurahName = surah.SurahID.ToString() + " " + recset["SurahName"].ToString();
                    surah.SurahTypeID = Convert.ToInt32(recset["SurahTypeID"]);
                    // SurahTypeName comes from the joined SurahType table, so it matches the
                    // SurahTypeID read on the line below.
                    surah.SurahTypeName = recset["SurahType"].ToString();
                    surah.TotalRukus = Convert.ToInt32(recset["TotalRukus"]);
                    surah.TotalVerses = Convert.ToInt32(recset["TotalVerses"]);
                    list.Add(surah);
                }

                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region List Ruku

        /// <summary>
        /// Returns the distinct ruku numbers of one surah as strings, optionally limited to one
        /// part when chapterID is above 0.
        /// </summary>
        public static List<string> RukuList(int chapterID, int surahID)
        {
            // Ruku numbers are kept as the strings read from the column. Any sorting or comparing
            // done on this list is therefore textual unless the caller parses the values first.
            var list = new List<string>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // chapterID 0 returns every ruku of the surah. Any other value keeps only the rukus
            // that have lines in that part. A surahID with no lines gives an empty list, not null.
            if (chapterID == 0)
            {
                // Distinct keeps one entry per ruku, so a ruku spread over 8 lines appears once.
                cmd.CommandText = "select Distinct RukuNo From quranStructure where SurahID=" + surahID.ToString() + " order by RukuNo";
            }
            else
            {
                cmd.CommandText = "select Distinct RukuNo From quranStructure where ChapterID=" + chapterID.ToString() + " and SurahID=" + surahID.ToString() + " order by RukuNo";
            }
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();
                string ruku;
                while (recset.Read())
                {
                    // ToString on a DBNull RukuNo gives an empty string. Such a row would add an
                    // empty entry rather than throw.
                    ruku = recset["RukuNo"].ToString();
                    list.Add(ruku);
                }

                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region List Verse Number

        /// <summary>
        /// Returns the distinct verse numbers of one surah as strings, optionally limited to one
        /// part. The rows are sorted by RukuNo, not by VerseID.
        /// </summary>
        public static List<string> VerseNumberList(int chapterID, int surahID)
        {
            // Verse numbers are returned as strings, in the same way as RukuList.
            var list = new List<string>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // As in RukuList, only exactly 0 skips the part filter. With a part given, only the
            // verses of the surah that fall in that part are listed.
            if (chapterID == 0)
            {
                // Distinct is applied to VerseID alone, so a verse whose text spans several lines
                // appears once.
                cmd.CommandText = "select Distinct VerseID From quranStructure where SurahID=" + surahID.ToString() + " order by RukuNo";
            }
            else
            {
                cmd.CommandText = "select Distinct VerseID From quranStructure where ChapterID=" + chapterID.ToString() + " and SurahID=" + surahID.ToString() + " order by RukuNo";
            }
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();
                string verse;
                while (recset.Read())
                {
                    // The value is taken as stored, so a caller that passes it back to VerseList
                    // as a range end has to parse it to an int.
                    verse = recset["VerseID"].ToString();
                    list.Add(verse);
                }

                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region List Verse

        /// <summary>
        /// Returns the verse rows for one selection, with the end-of-surah and end-of-part marker
        /// rows placed between them. translation selects the extra text: 0 for Arabic only, 1 for
        /// Urdu, 2 for English, 3 for both. A verse range and a ruku range are used only when both
        /// ends are above 0, and only one of the two ranges may be set. Any other mix of arguments,
        /// or a translation outside 0 to 3, sets no query, and the call returns null through the
        /// catch.
        /// </summary>
        public static List<QuranText> VerseList(int chapterID, int surahTypeID, int surahID, int verseIDfrom, int verseIDTo, int rukuidFrom, int rukuidTo, int translation)
        {
            // The list may mix verse rows and marker rows. Only marker rows carry null IDs, and
            // only verse rows carry text from the database.
            var list = new List<QuranText>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // Each of the four translation modes has the same nine conditions in the same order.
            // The modes differ only in the tables joined and the extra columns selected.
            if (translation == 0)
            {
                // The branches are checked in order and the first match wins. A surahID above 0 is
                // used together with its part when chapterID is above 0, and without it otherwise.
                if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // surahTypeID is not tested in this branch or in the next two, so a type
                    // chosen together with a surah has no effect on the result.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // Between is inclusive at both ends, so verses 5 to 7 return 5, 6 and 7. If
                    // from is greater than to, no rows come back.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    // A ruku range works like the verse range. For example, rukuidFrom 2 and
                    // rukuidTo 3 return every line of rukus 2 and 3 of that surah, in that part
                    // when chapterID is above 0.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
                else if (chapterID == 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // A type filter without a surah reads SurahTypeID straight from
                    // QuranStructure, not through SurahList.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // Part and type together, with no surah, return the lines of that type that
                    // fall inside the part.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID == 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // A part alone returns every line in that part, whatever its surah or type.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // surahTypeID is not tested here either. For example, chapterID 1, surahTypeID
                    // 2 and surahID 2 land in this branch, and the type filter is ignored.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // With chapterID above 0 and surahID 0, a verse or ruku range matches no
                    // branch. For example, chapterID 2, surahID 0 and verses 1 to 5 set no query
                    // and return null. A half-set range, such as verseIDfrom 5 with verseIDTo 0,
                    // returns null in the same way.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    // All filter values, ranges included, are ints turned into text with ToString,
                    // so only digits and a possible minus sign reach the SQL text.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From QuranStructure qs Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
            }
            else if (translation == 1)
            {
                // Inner joins to the translation tables drop any line that has no translation row.
                // A mode with a translation can therefore return fewer rows than mode 0.
                if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // This is the same as the first branch of mode 0, plus the join to TransUrdu.
                    // The UrduText column it adds is read by name in case 1 of the switch below.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
                else if (chapterID == 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // The type filter reads qs.SurahTypeID straight from QuranStructure, as it
                    // does in mode 0, so a line is chosen by the type stored on that line.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID == 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // The part filter alone returns every line of the part that has an Urdu row.
                    // Lines without one are dropped by the inner join.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    // The last mode 1 branch. If none of the nine matches, the mode 1 query text
                    // stays unset.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
            }
            else if (translation == 2)
            {
                // Mode 2 repeats the nine conditions with TransEnglish in place of TransUrdu. Each
                // query ends with EnglishText, which case 2 below reads by name.
                if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
                else if (chapterID == 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // As in the other modes, a type without a surah and without a part is filtered
                    // on qs.SurahTypeID.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID == 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // A part and a surah together return only the lines of that surah inside that
                    // part, so a surah split across two parts yields only its share of the lines.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    // When no mode 2 branch matches, the command keeps no text, and the try below
                    // ends in the catch.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
            }
            else if (translation == 3)
            {
                // Mode 3 needs a row in both translation tables for a line to appear.
                if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // Every query in all four modes lists ChapterID, LineID, SurahID, VerseID and
                    // RukuNo first. This keeps GetInt32(0) to GetInt32(4) in the loop valid for
                    // each branch.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // The verse range here is still inclusive at both ends, and it is applied
                    // after all three inner joins, so it can return fewer verses than the range
                    // holds.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID == 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
                else if (chapterID == 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID > 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    // Mode 3 reads both UrduText and EnglishText. Case 3 of the switch reads both
                    // of them by name.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahTypeID=" + surahTypeID.ToString();
                }
                else if (chapterID > 0 && surahTypeID == 0 && surahID == 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom > 0 && verseIDTo > 0 && rukuidFrom == 0 && rukuidTo == 0)
                {
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.VerseID between " + verseIDfrom.ToString() + " and " + verseIDTo.ToString();
                }
                else if (chapterID > 0 && surahID > 0 && verseIDfrom == 0 && verseIDTo == 0 && rukuidFrom > 0 && rukuidTo > 0)
                {
                    // This is the last branch of all. A translation outside 0 to 3 skips every
                    // block above and leaves the query text unset.
                    cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.ChapterID=" + chapterID.ToString() + " and qs.SurahID=" + surahID.ToString() + " and qs.RukuNo between " + rukuidFrom.ToString() + " and " + rukuidTo.ToString();
                }
            }
            try
            {
                myconnection.Open();
                // None of these queries has an Order By, so rows come in the order SQLite returns
                // them. The markers below are placed by comparing each row with the one before it,
                // so they follow that same order.
                SQLiteDataReader recset = cmd.ExecuteReader();
                // Despite its name, this holds the part ID (column 0) of the last verse row, not a
                // surah ID. It stays 0 until the first row, so no marker can come before the first
                // verse.
                int currentSurah = 0;
                while (recset.Read())
                {
                    // Verse 1 of any row after the first closes the previous surah. The label names
                    // the surah of the last verse row listed, so reaching surah 112 verse 1 after
                    // surah 1 adds "End of Surah 001".
                    if (currentSurah > 0 && recset["VerseID"].ToString() == "1")
                    {
                        // Marker rows have every ID set to null and carry only VerseText. Code
                        // that reads these rows must check the IDs for null before using them.
                        QuranText q = new QuranText();
                        // The IDs are set to null explicitly so that marker rows can be told apart
                        // from verse rows by their IDs.
                        q.ChapterID = null;
                        q.LineID = null;
                        q.SurahID = null;
                        q.VerseID = null;
                        q.RukuNo = null;
                        // The last entry here is always a verse row. This check runs first in each
                        // iteration, and every earlier iteration ended by adding its verse row, so
                        // SurahID.Value never meets a null. Surah 2 formats as "002".
                        q.VerseText = "---[End of Surah " + list[list.Count - 1].SurahID.Value.ToString("000") + "]---";
                        list.Add(q);
                    }
                    // The surah marker is added before the part marker, so a boundary that ends
                    // both a surah and a part lists the surah line first. Changing part from 1 to
                    // 2 adds "End of Parah 01". No marker follows the last row.
                    if (currentSurah > 0 && recset.GetInt32(0) != currentSurah)
                    {
                        // A part boundary is detected by comparing the part of the new row with
                        // the part of the previous verse row. A change in surah alone does not
                        // trigger this marker.
                        QuranText q = new QuranText();
                        q.ChapterID = null;
                        q.LineID = null;
                        q.SurahID = null;
                        q.VerseID = null;
                        q.RukuNo = null;
                        // currentSurah still holds the previous row's part here, because it is
                        // updated only after both checks. Part 5 gives "End of Parah 05" and part
                        // 29 gives "End of Parah 29".
                        q.VerseText = "---[End of Parah " + (currentSurah).ToString("00") + "]---";
                        list.Add(q);
                    }
                    QuranText quran = new QuranText();
                    // The part is read by ordinal. GetInt32 throws on a DBNull, which ends the
                    // call with null and discards every row read so far.
                    quran.ChapterID = recset.GetInt32(0);
                    // The ?? 0 is only a guard for the nullable type. GetInt32 has just filled the
                    // value, so it is never null here.
                    currentSurah = quran.ChapterID ?? 0;
                    // LineID, SurahID, VerseID and RukuNo are read by ordinal in the fixed order
                    // that every query above selects them.
                    quran.LineID = recset.GetInt32(1);
                    quran.SurahID = recset.GetInt32(2);
                    quran.VerseID = recset.GetInt32(3);
                    quran.RukuNo = recset.GetInt32(4);
                    // ArabicText is read by name, so it does not depend on its position in the
                    // column list.
                    quran.VerseText = recset["ArabicText"].ToString();
                    // Verse 1 of every surah except the first gets a line break after its opening
                    // phrase, so that phrase shows on a line of its own. The Replace matches only
                    // this exact spelling with its diacritics. Text spelled any other way is left
                    // as it is.
                    if (quran.VerseID == 1 && quran.SurahID > 1)
                    {
                        // Replace changes every exact occurrence in the line. When the phrase is
                        // absent, the text is returned unchanged. The SurahID > 1 test leaves
                        // verse 1 of surah 1 untouched.
                        quran.VerseText = quran.VerseText.Replace("بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ", "بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ\n");
                    }
                    // Translation 0 matches no case, so UrduText and EnglishText keep their
                    // default values. Each case reads only the columns that its own query
                    // selected.
                    switch (translation)
                    {
                        case 1:
                            // ToString turns a DBNull translation into an empty string. With the
                            // prefix added, such a verse then shows only the prefixed line.
                            quran.UrduText = recset["UrduText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                // The translated rows do not hold this line, so it is added in
                                // front of the translation for the same verses that get the Arabic
                                // line break.
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                            }
                            break;
                        case 2:
                            // The English text is read the same way. For verse 1 of surahs after
                            // the first, the fixed English line is put in front of it, followed by
                            // a line break.
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                        case 3:
                            // Mode 3 fills both translations and prefixes each with its own fixed
                            // line, under the same verse 1 and SurahID > 1 test as the Arabic line
                            // break.
                            quran.UrduText = recset["UrduText"].ToString();
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                    }
                    // The verse row is added after any markers, which keeps each marker just
                    // before the first verse of the new surah or part.
                    list.Add(quran);
                }

                // Cleanup runs only after the last row, so a failure partway through never reaches
                // these lines and is handled by the catch.
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                // A failure discards any verse and marker rows already built, so callers get
                // either the full list or null.
                list = null;
            }
            return list;
        }

        #endregion

        #region Search

        #region Search Arabic

        /// <summary>
        /// Searches the copy of the text without diacritics and returns at most 10 rows whose
        /// LineID is greater than lastid. Pass 0 for the first page. For the next page, pass the
        /// LineID of the last row returned. translation has the same meaning as in VerseList, and a
        /// value outside 0 to 3 returns null.
        /// </summary>
        public static List<QuranText> SearchArabic(string s, int translation, int lastid)
        {
            // Each call returns at most one page. A page of fewer than 10 rows means no match is
            // left after lastid.
            var list = new List<QuranText>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // Matching runs on NoDiacritics, but the text returned comes from QuranText with its
            // diacritics, joined by LineID. For example, if page one ends at LineID 140, the next
            // call passes 140 and gets only matches with LineID 141 and above.
            if (translation == 0)
            {
                // The search text is bound as a parameter and joined into '%' || @search || '%',
                // so it matches anywhere in the line. Characters such as % or _ inside it still
                // work as LIKE wildcards.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText From NoDiacritics nd Inner Join QuranStructure qs on qs.LineID = nd.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where nd.LineID>" + lastid.ToString() + " and nd.QuranText like '%' || @search || '%' Limit 10";
            }
            else if (translation == 1)
            {
                // The inner join to TransUrdu skips a matching line that has no Urdu row, so mode
                // 1 can return matches in a different set of lines than mode 0.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From NoDiacritics nd Inner Join QuranStructure qs on qs.LineID = nd.LineID Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where nd.LineID>" + lastid.ToString() + " and nd.QuranText like '%' || @search || '%' Limit 10";
            }
            else if (translation == 2)
            {
                // Mode 2 joins TransEnglish instead. Limit 10 applies after the joins, so a full
                // page still holds 10 rows if that many qualify.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From NoDiacritics nd Inner Join QuranStructure qs  on qs.LineID = nd.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where nd.LineID>" + lastid.ToString() + " and nd.QuranText like '%' || @search || '%' Limit 10";
            }
            else if (translation == 3)
            {
                // Mode 3 returns a match only when the line has rows in both translation tables.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From NoDiacritics nd Inner Join QuranStructure qs on qs.LineID = nd.LineID Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where nd.LineID>" + lastid.ToString() + " and nd.QuranText like '%' || @search || '%' Limit 10";
            }
            // A null search term becomes an empty string. That turns the pattern into '%%', which
            // matches every line after lastid.
            cmd.Parameters.AddWithValue("@search", s ?? string.Empty);
            // If translation was outside 0 to 3, the command has a parameter but no text, and the
            // call fails inside this try.
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    QuranText quran = new QuranText();
                    // These columns are read by ordinal, so every search query keeps the same
                    // first five columns as VerseList.
                    quran.ChapterID = recset.GetInt32(0);
                    quran.LineID = recset.GetInt32(1);
                    quran.SurahID = recset.GetInt32(2);
                    quran.VerseID = recset.GetInt32(3);
                    quran.RukuNo = recset.GetInt32(4);
                    quran.VerseText = recset["ArabicText"].ToString();
                    // These search results get the same line break and prefixed translation lines
                    // as VerseList, but no marker rows are added.
                    if (quran.VerseID == 1 && quran.SurahID > 1)
                    {
                        quran.VerseText = quran.VerseText.Replace("بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ", "بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ\n");
                    }
                    switch (translation)
                    {
                        case 1:
                            quran.UrduText = recset["UrduText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                            }
                            break;
                        case 2:
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                        case 3:
                            quran.UrduText = recset["UrduText"].ToString();
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                    }
                    // Search rows are added directly in the order returned, with no marker rows
                    // between them.
                    list.Add(quran);
                }
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region Search Urdu

        /// <summary>
        /// Searches the Urdu translation in pages of 10, with the same lastid paging as
        /// SearchArabic. Only translation 1 or 3 sets a query. Any other value ends in the catch
        /// and returns null.
        /// </summary>
        public static List<QuranText> SearchUrdu(string s, int translation, int lastid)
        {
            // The Urdu search returns at most 10 rows per call, and paging works the same way as
            // in SearchArabic.
            var list = new List<QuranText>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // The Urdu text is matched as stored, through qs.LineID, with no copy stripped of
            // diacritics. The lastid filter also applies to qs.LineID.
            if (translation == 1)
            {
                // Mode 1 returns Arabic and Urdu only. Case 1 below reads UrduText from this
                // column list.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.LineID>" + lastid.ToString() + " and tu.UrduText like '%' || @search || '%' Limit 10";
            }
            else if (translation == 3)
            {
                // Mode 3 adds the join to TransEnglish, so an Urdu match on a line with no English
                // row is not returned.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.LineID>" + lastid.ToString() + " and tu.UrduText like '%' || @search || '%' Limit 10";
            }
            // The parameter is bound even when no query text was set. In that case the call still
            // fails inside the try and returns null.
            cmd.Parameters.AddWithValue("@search", s ?? string.Empty);
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    QuranText quran = new QuranText();
                    quran.ChapterID = recset.GetInt32(0);
                    quran.LineID = recset.GetInt32(1);
                    quran.SurahID = recset.GetInt32(2);
                    quran.VerseID = recset.GetInt32(3);
                    quran.RukuNo = recset.GetInt32(4);
                    quran.VerseText = recset["ArabicText"].ToString();
                    // The Arabic line break and the prefixes below are the same as in VerseList,
                    // so a result looks the same whichever method produced it.
                    if (quran.VerseID == 1 && quran.SurahID > 1)
                    {
                        quran.VerseText = quran.VerseText.Replace("بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ", "بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ\n");
                    }
                    switch (translation)
                    {
                        case 1:
                            quran.UrduText = recset["UrduText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                            }
                            break;
                        case 2:
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                        case 3:
                            quran.UrduText = recset["UrduText"].ToString();
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                    }
                    // Each matching line is added once. A line with both translations appears as
                    // one row, not two.
                    list.Add(quran);
                }
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region Search English

        /// <summary>
        /// Searches the English translation in pages of 10, with the same lastid paging. Only
        /// translation 2 or 3 sets a query. Any other value returns null.
        /// </summary>
        public static List<QuranText> SearchEnglish(string s, int translation, int lastid)
        {
            // The English search returns at most 10 rows per call, paged by the LineID of the last
            // row returned.
            var list = new List<QuranText>();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // By default, SQLite's LIKE ignores case only for ASCII letters, so a search for
            // "mercy" also finds "Mercy".
            if (translation == 2)
            {
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, te.EnglishText From QuranStructure qs Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.LineID>" + lastid.ToString() + " and te.EnglishText like '%' || @search || '%' Limit 10";
            }
            else if (translation == 3)
            {
                // Mode 3 also needs a TransUrdu row, so an English match on a line without Urdu
                // text is not returned in this mode.
                cmd.CommandText = "Select qs.ChapterID, qt.LineID, qs.SurahID, qs.VerseID, qs.RukuNo, qt.ArabicText, tu.UrduText, te.EnglishText From QuranStructure qs Inner Join TransUrdu tu on tu.LineID = qs.LineID Inner Join TransEnglish te on te.LineID = qs.LineID Inner Join QuranText qt on qt.LineID = qs.LineID Where qs.LineID>" + lastid.ToString() + " and te.EnglishText like '%' || @search || '%' Limit 10";
            }
            // As in the other searches, a null term becomes an empty pattern and matches every
            // English line after lastid.
            cmd.Parameters.AddWithValue("@search", s ?? string.Empty);
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    QuranText quran = new QuranText();
                    // The columns are read by ordinal in the same order as in the other two
                    // searches.
                    quran.ChapterID = recset.GetInt32(0);
                    quran.LineID = recset.GetInt32(1);
                    quran.SurahID = recset.GetInt32(2);
                    quran.VerseID = recset.GetInt32(3);
                    quran.RukuNo = recset.GetInt32(4);
                    quran.VerseText = recset["ArabicText"].ToString();
                    if (quran.VerseID == 1 && quran.SurahID > 1)
                    {
                        quran.VerseText = quran.VerseText.Replace("بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ", "بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ\n");
                    }
                    switch (translation)
                    {
                        case 1:
                            quran.UrduText = recset["UrduText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                            }
                            break;
                        case 2:
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                        case 3:
                            quran.UrduText = recset["UrduText"].ToString();
                            quran.EnglishText = recset["EnglishText"].ToString();
                            if (quran.VerseID == 1 && quran.SurahID > 1)
                            {
                                quran.UrduText = "اللہ کے نام سے شروع جو بہت مہربان رحمت والا\n" + quran.UrduText;
                                quran.EnglishText = "Allah - beginning with the name of - the Most Gracious, the Most Merciful.\n" + quran.EnglishText;
                            }
                            break;
                    }
                    // A failure after some rows were added still returns null, as in every other
                    // list method here.
                    list.Add(quran);
                }
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #endregion

        #region Bookmarks

        #region List Bookmark

        /// <summary>
        /// Reads every bookmark from the settings database at Config.appConfig.connection, not from
        /// the read-only Quran file.
        /// </summary>
        public static List<Bookmark> BookmarkList()
        {
            // An empty bookmark table returns an empty list. Null here means the settings database
            // could not be read.
            var list = new List<Bookmark>();
            // The connection string is read from Config.appConfig on each call, so a change to it
            // takes effect on the next call.
            var myconnection = new SQLiteConnection(Config.appConfig.connection);
            var cmd = new SQLiteCommand(myconnection);
            // The query has no Order By, so bookmarks come back in the order SQLite returns them
            // from the table.
            cmd.CommandText = "Select BMID, BMName, BMDate, ChapterID, SurahID, VerseID, LineID, selectChapterID, selectSurahTypeID, selectSurahID from bookMarks";
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();

                while (recset.Read())
                {
                    Bookmark bm = new Bookmark();
                    // BMDateTime keeps the stored date as it is. BMName gets the same date added
                    // in brackets on a second line, for display.
                    bm.BMDateTime = recset["BMDate"].ToString();
                    // The ordinals in these calls follow the column order of the Select above. Any
                    // change to that list must keep them in step.
                    bm.BMID = recset.GetInt32(0);
                    bm.BMName = recset["BMName"].ToString() + "\n [" + recset["BMDate"].ToString() + "]";
                    // Ordinals 7, 8 and 9 are the select columns, the last three in the column
                    // list. GetInt32 throws if any of them is null, which makes the whole list
                    // null.
                    bm.selectChapterID = recset.GetInt32(7);
                    bm.selectSurahTypeID = recset.GetInt32(8);
                    bm.selectSurahID = recset.GetInt32(9);
                    // Ordinals 3 to 6 are ChapterID, SurahID, VerseID and LineID, in that order in
                    // the Select. They are assigned here in a different order, which has no effect
                    // on the values.
                    bm.ChapterID = recset.GetInt32(3);
                    bm.LineID = recset.GetInt32(6);
                    bm.SurahID = recset.GetInt32(4);
                    bm.VerseID = recset.GetInt32(5);
                    // Each bookmark keeps both the position that was saved and the filter values,
                    // which are read back from the select columns.
                    list.Add(bm);
                }
                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                list = null;
            }
            return list;
        }

        #endregion

        #region Save Bookmark

        /// <summary>
        /// Returns "OK" on success and the exception message on failure, never null. Null is put
        /// first, so it fills the first column. The values that follow must stay in the same order
        /// as the BookMarks columns, because no column list is given.
        /// </summary>
        public static string SaveBookmark(Bookmark bm)
        {
            // result is set on both paths, so the method always returns a string.
            string result;
            var myconnection = new SQLiteConnection(Config.appConfig.connection);
            var cmd = new SQLiteCommand(myconnection);
            // Only the integer fields are placed in the SQL text. For example, ChapterID 1,
            // SurahID 2, VerseID 5, LineID 12 and select values 0, 0 and 2 give
            // Values(Null,@name,@date,1,2,5,12,0,0,2).
            cmd.CommandText = "Insert Into BookMarks Values(Null,@name,@date," + bm.ChapterID.ToString() + "," + bm.SurahID.ToString() + "," + bm.VerseID.ToString() + "," + bm.LineID.ToString() + "," + bm.selectChapterID.ToString() + "," + bm.selectSurahTypeID.ToString() + "," + bm.selectSurahID.ToString() + ")";
            // Name and date are bound as parameters. A null value is stored as an empty string.
            cmd.Parameters.AddWithValue("@name", bm.BMName ?? string.Empty);
            cmd.Parameters.AddWithValue("@date", bm.BMDateTime ?? string.Empty);
            try
            {
                myconnection.Open();
                // The count of rows inserted is not checked. Success here means only that no
                // exception was thrown.
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                myconnection.Close();
                // Pools are cleared after each write, as they are after each read, so no pooled
                // connection holds the settings file once the call returns.
                SQLiteConnection.ClearAllPools();
                result = "OK";
            }
            catch (Exception ex)
            {
                cmd.Dispose();
                myconnection.Close();
                // The exception text is handed back as the result, so a caller has to test for
                // exactly "OK" to tell success from failure.
                result = ex.Message;
            }
            return result;
        }

        #endregion

        #region Delete Bookmark

        /// <summary>
        /// Returns "OK" even when no row has the given ID, because the number of rows affected is
        /// not checked.
        /// </summary>
        public static string DeleteBookMark(int bmID)
        {
            string result;
            var myconnection = new SQLiteConnection(Config.appConfig.connection);
            var cmd = new SQLiteCommand(myconnection);
            // bmID is an int, so the text becomes, for example, "Delete From BookMarks Where
            // BMID=7". An ID that matches no row deletes nothing.
            cmd.CommandText = "Delete From BookMarks Where BMID=" + bmID.ToString();
            try
            {
                myconnection.Open();
                // At most the row or rows with that BMID are removed. The other bookmarks are left
                // unchanged.
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
                result = "OK";
            }
            catch (Exception ex)
            {
                cmd.Dispose();
                myconnection.Close();
                // On failure, the exception message is returned in place of "OK", the same as in
                // SaveBookmark.
                result = ex.Message;
            }
            return result;
        }

        #endregion

        #region Bookmark Info

        /// <summary>
        /// Looks up the position of a line in QuranStructure without its text. It returns null when
        /// the line does not exist or the read fails, so callers must check for null.
        /// </summary>
        public static QuranText BookmarkInfo(int LineID)
        {
            // quran starts as a new object and is replaced by null on both the no-row path and the
            // failure path. A non-null result therefore always holds all five IDs.
            QuranText quran = new QuranText();
            var myconnection = new SQLiteConnection(QuranDatabase);
            var cmd = new SQLiteCommand(myconnection);
            // The query reads the Quran file, not the settings database. It maps a LineID saved
            // with a bookmark back to its current part, surah, verse and ruku.
            cmd.CommandText = "Select qs.ChapterID, qs.LineID, qs.SurahID, qs.VerseID, qs.RukuNo From QuranStructure qs Where qs.LineID=" + LineID.ToString();
            try
            {
                myconnection.Open();
                SQLiteDataReader recset = cmd.ExecuteReader();
                // Read is called once, so if several rows shared a LineID, only the first one
                // returned would be used.
                if (recset.Read())
                {
                    // The text fields stay unset, because the query selects no text columns. Only
                    // the five IDs are filled.
                    quran.ChapterID = Convert.ToInt32(recset["ChapterID"]);
                    quran.LineID = Convert.ToInt32(recset["LineID"]);
                    quran.SurahID = Convert.ToInt32(recset["SurahID"]);
                    quran.VerseID = Convert.ToInt32(recset["VerseID"]);
                    quran.RukuNo = Convert.ToInt32(recset["RukuNo"]);
                }
                else
                {
                    // A LineID with no row, such as 0 or a negative value, returns null here
                    // without throwing.
                    quran = null;
                }

                recset.Dispose();
                cmd.Dispose();
                myconnection.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (myconnection.State != ConnectionState.Closed)
                {
                    myconnection.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                // A DBNull in any of the five columns makes Convert.ToInt32 throw, so that case
                // also returns null rather than a partly filled object.
                quran = null;
            }
            return quran;
        }

        #endregion

        #endregion
    }
}
