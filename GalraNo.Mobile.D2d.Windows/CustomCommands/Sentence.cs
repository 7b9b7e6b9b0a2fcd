/*
 * Finds sentence boundaries around the caret in the active window's text area and selects, deletes
 * or moves the caret to whole sentences. Each public command first prepares the caret and text
 * through CustomCommandsHandler, which splits the text at the caret. One of three private finders
 * then locates a range by matching sentence terminators that no listed abbreviation precedes. The
 * finders cover the previous, next and current sentence. The range comes back as an IndexorDto,
 * with -1 in both indexes marking no range, and is applied with EM_SETSEL, then highlighted or
 * removed with a Delete keystroke. The text-area handle and the abbreviation list are captured
 * when the object is built.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    public class Sentence
    {
        /// <summary>
        /// Static, so every Sentence instance shares one handle, and each new instance overwrites
        /// it with the text area of whichever process is active at that moment.
        /// </summary>
        private static IntPtr textArea;
        private readonly ISeriLogger logger;
        /// <summary>
        /// Abbreviation entries read once from the shared AbbreviationsHandler. They are spliced
        /// into each terminator pattern and are also compared whole, ignoring case, against the
        /// word the caret splits.
        /// </summary>
        private List<string> _abbreviations;

        public Sentence(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
            var _abbreviationsdata = AbbreviationsHandler.Instance;
            _abbreviations = _abbreviationsdata.GetAbbreviations();
        }

        public void SelectPreviousSentence()
        {
            try
            {
                // Every command opens with the same four steps: adjust the caret, read the window
                // text, split it at the caret, and call RemovePlaceHolder. The first part of the
                // split serves throughout this class as the text before the caret, and its length
                // as the caret offset.
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);

                var indexer = PreviousSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    // The end index is passed first here. The edit control selects from the lower
                    // to the higher value either way, so the selected range is still the one
                    // found.
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.EndIndex, indexer.StartIndex);

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the sentence that ends at the last terminator before the caret. The regex runs
        /// only on the text before the caret. The last match gives the end (one past the mark), and
        /// the match before it gives the start (one past that mark), or 0 when there is only one
        /// match. Example: before-caret text "Hi. Go now! Ok" matches at 2 and 10, giving
        /// StartIndex 3, EndIndex 11 and the range " Go now!". No match yields -1 for both.
        /// </summary>
        private IndexorDto PreviousSentenceIndexesUsingRegEx(string text, string[] splitUsingCursor)
        {
            try
            {
                IndexorDto result;

                var removedFirst = splitUsingCursor.First();
                // A negative lookbehind built from the abbreviation list. A period, question mark,
                // exclamation mark or colon counts as a sentence end unless a word boundary
                // followed by one of the entries sits right before it. IgnoreCase also applies to
                // the entries.
                string abbreviationKeywords = @"(?<!\b(?:"
                                              + string.Join("|", _abbreviations)
                                              + @"))[\.?!:]";
                var sentences = Regex.Matches(removedFirst, abbreviationKeywords, RegexOptions.IgnoreCase);

                if (sentences.Count > 0)
                {
                    int index = sentences.Count - 1;
                    var lastIndex = sentences[index].Index;
                    result = new IndexorDto
                    {
                        EndIndex = sentences[index].Index + 1,
                        StartIndex = index == 0 ? 0 : sentences[index - 1].Index + 1
                    };
                    string highlightedText = text.Substring(result.StartIndex, result.EndIndex- result.StartIndex);

                    // Records whether the chosen range spans a line break in the window text; the
                    // delete commands check this flag.
                    result.NewLineFound = highlightedText.Contains(Environment.NewLine);
                }
                else
                {
                    result = new IndexorDto
                    {
                        StartIndex = -1,
                        EndIndex = -1
                    };
                }
                return result;
            }
            catch (IndexOutOfRangeException)
            {
                return new IndexorDto
                {
                    StartIndex = -1,
                    EndIndex = -1
                };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Selects forward from the caret using the next-sentence finder, passing start before end.
        /// </summary>
        public void SelectNextSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = NextSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the sentence after the one holding the caret. Terminators are matched in the text
        /// after the caret and turned into whole-text positions by adding the length of the text
        /// before it. Normally the first match ends the current sentence and the second ends the
        /// next, or the text end is used when there is no second match. When the caret sits inside
        /// a listed abbreviation, that abbreviation's own period is the first match, so each chosen
        /// match moves up by one.
        /// </summary>
        private IndexorDto NextSentenceIndexesUsingRegEx(string text, string[] splitUsingCursor)
        {
            IndexorDto indexorDto = new IndexorDto();
            try
            {
                // Environment.NewLine is two characters on Windows, so swapping it for two spaces
                // keeps every index equal to its position in the window text. It also lets the
                // space searches below treat line breaks as word gaps.
                var splitByFirstcharacters = splitUsingCursor.First().Replace(Environment.NewLine, "  ");
                var splitByLastcharacters = splitUsingCursor.Last().Replace(Environment.NewLine, "  ");
                var replacedText = text.Replace(Environment.NewLine, "  ");

                string abbreviationKeywords = @"(?<!\b(?:"
                                             + string.Join("|", _abbreviations)
                                             + @"))[\.:?!]";
                // nextsentences and sentences hold the same matches: the first picks the indexes,
                // the second gates the abbreviation test.
                var nextsentences = Regex.Matches(splitByLastcharacters, abbreviationKeywords, RegexOptions.IgnoreCase);

                int result = 0;
                var sentences = Regex.Matches(splitByLastcharacters, abbreviationKeywords, RegexOptions.IgnoreCase);
                if (sentences.Count > 0)
                {
                    // The word the caret splits is rebuilt from the characters after the last
                    // space before the caret plus those up to the first space after it, minus the
                    // last of those, which drops a trailing period. Example: around "M|rs. Smith",
                    // currFirstword is "M", nextFirstIndex is 3 and nextFirstword is "rs", so
                    // "Mrs" is looked up; if it is listed, result becomes 1.
                    var prevIndex = splitByFirstcharacters.LastIndexOf(" ");
                    var nextFirstIndex = splitByLastcharacters.IndexOf(" ");
                    // With no space after the caret, the split word runs to the end of the text.
                    if (nextFirstIndex == -1) nextFirstIndex = splitByLastcharacters.Length;
                    // Zero means the caret sits right before a space, so no word is split and
                    // result stays 0; an empty currFirstword, with the caret right after a space,
                    // also leaves 0.
                    if (nextFirstIndex != 0)
                    {
                        var currFirstword = splitByFirstcharacters.Substring(prevIndex + 1);
                        var nextFirstword = splitByLastcharacters.Substring(0, nextFirstIndex - 1);
                        if (string.IsNullOrEmpty(currFirstword))
                        {
                            result = 0;
                        }
                        else
                        {
                            var abbreviationFound = string.Join("", new[] { currFirstword, nextFirstword });
                            result = _abbreviations.Contains(abbreviationFound, StringComparer.OrdinalIgnoreCase) ? 1 : 0;
                        }
                    }
                }
                if (result == 1)
                {
                    if (nextsentences.Count > 0)
                    {
                        // With result 1, match 0 is the abbreviation's period, so match 1 ends the
                        // current sentence and match 2 ends the next. Exactly two matches send the
                        // end to the text end. Example: after-caret text "rs. Smith ran. Then go."
                        // matches at 2, 13 and 22, so the range runs from 14 to 23 past the caret,
                        // " Then go.".
                        bool condition = nextsentences.Count == 2;

                        indexorDto = new IndexorDto
                        {
                            StartIndex = splitByFirstcharacters.Length + nextsentences[1].Index + 1,
                            EndIndex = condition ? replacedText.Length :
                            splitByFirstcharacters.Length + nextsentences[2].Index + 1
                        };
                    }
                }
                else
                {
                    if (nextsentences.Count > 0)
                    {
                        // Without an abbreviation, match 0 ends the current sentence and match 1
                        // the next, and a single match sends the end to the text end.
                        bool condition = nextsentences.Count == 1;

                        indexorDto = new IndexorDto
                        {
                            StartIndex = splitByFirstcharacters.Length + nextsentences[0].Index + 1,
                            EndIndex = condition ? replacedText.Length :
                            splitByFirstcharacters.Length + nextsentences[1].Index + 1
                        };
                    }
                }
                var replacedContents = replacedText.Substring(indexorDto.StartIndex, indexorDto.EndIndex - indexorDto.StartIndex);

                string subContents = replacedContents;
                // Leading pairs of spaces, which include converted line breaks, are skipped two
                // characters at a time so the selection starts on the sentence's own line; a
                // single leading space stays in the range.
                while (subContents.Contains("  ") && subContents.IndexOf("  ")== 0)
                {
                    indexorDto.StartIndex = indexorDto.StartIndex + 2;
                    subContents = replacedText.Substring(indexorDto.StartIndex, indexorDto.EndIndex-indexorDto.StartIndex);
                }
                indexorDto.NewLineFound = replacedContents.Contains(Environment.NewLine);

                return indexorDto;
            }
            catch (IndexOutOfRangeException)
            {
                indexorDto = new IndexorDto
                {
                    StartIndex = -1,
                    EndIndex = -1
                };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }
            return indexorDto;
        }

        public void SelectCurrentSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = CurrentSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the sentence holding the caret. The start is one past the last terminator before
        /// the caret, or 0 if there is none. The end is one past the first terminator after the
        /// caret, with the same abbreviation skip as the next-sentence finder, or the text end when
        /// none follows. Example: "Hi. Go n|ow! Ok" with "now" unlisted gives start 3 and end 8 + 2
        /// + 1 = 11.
        /// </summary>
        private IndexorDto CurrentSentenceIndexesUsingRegEx(string text, string[] splitUsingCursor)
        {
            try
            {

                var splitByFirstcharacters = splitUsingCursor.First().Replace(Environment.NewLine, "  ");
                var splitByLastcharacters = splitUsingCursor.Last().Replace(Environment.NewLine, "  ");
                var replacedText = text.Replace(Environment.NewLine, "  ");

                string abbreviationKeywords = @"(?<!\b(?:"
                    + string.Join("|", _abbreviations)
                                            + @"))[\.?!:]";
                // This search runs on the text before the caret, so its match indexes are already
                // whole-text positions.
                var prevsentences = Regex.Matches(splitByFirstcharacters, abbreviationKeywords, RegexOptions.IgnoreCase);
                var indexer = new IndexorDto();
                if (prevsentences.Count > 0)
                {
                    int index = prevsentences.Count - 1;

                    indexer.StartIndex = prevsentences[index].Index + 1;

                }
                else
                {
                    indexer.StartIndex = 0;
                }
                int result = 0;
                var sentences = Regex.Matches(splitByLastcharacters, abbreviationKeywords, RegexOptions.IgnoreCase);
                if (sentences.Count > 0)
                {

                    var prevIndex = splitByFirstcharacters.LastIndexOf(" ");
                    var nextFirstIndex = splitByLastcharacters.IndexOf(" ");
                    if (nextFirstIndex == -1) nextFirstIndex = splitByLastcharacters.Length;
                    if (nextFirstIndex != 0)
                    {
                        var currFirstword = splitByFirstcharacters.Substring(prevIndex + 1);
                        var nextFirstword = splitByLastcharacters.Substring(0, nextFirstIndex - 1);
                        if (string.IsNullOrEmpty(currFirstword))
                        {
                            result = 0;
                        }
                        else
                        {
                            var abbreviationFound = string.Join("", new[] { currFirstword, nextFirstword });
                            result = _abbreviations.Contains(abbreviationFound, StringComparer.OrdinalIgnoreCase) ? 1 : 0;
                        }


                    }

                    // result is 0 or 1 and indexes past the abbreviation's own period. A single
                    // match with result 1 is that period, so the sentence runs to the end of the text.
                    indexer.EndIndex = sentences.Count > result ? splitByFirstcharacters.Length + sentences[result].Index + 1 : text.Length;
                }
                else
                {
                    indexer.EndIndex = text.Length;
                }
                // Same leading-pair skip as in the next-sentence finder, applied to the current
                // sentence's start.
                var replacedContents = replacedText.Substring(indexer.StartIndex, indexer.EndIndex - indexer.StartIndex);
                string subContents = replacedContents;
                while (subContents.Contains("  ") && subContents.IndexOf("  ")==0)
                {
                    indexer.StartIndex = indexer.StartIndex + 2;
                    subContents = replacedText.Substring(indexer.StartIndex, indexer.EndIndex - indexer.StartIndex);
                }
                indexer.NewLineFound = replacedContents.Contains(Environment.NewLine);
                return indexer;
            }
            catch (IndexOutOfRangeException)
            {
                return new IndexorDto
                {
                    StartIndex = -1,
                    EndIndex = -1
                };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }

        }

        /// <summary>
        /// Selects the previous sentence and then sends a Delete keystroke. SendKeys goes to the
        /// foreground window, so the deletion depends on the text area having focus with the
        /// selection just set.
        /// </summary>
        public void DeletePreviousSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = PreviousSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    if (indexer.NewLineFound)
                    {
                        _ = text.Substring(indexer.StartIndex, indexer.EndIndex - indexer.StartIndex).StartsWith(Environment.NewLine);

                    }
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.EndIndex);

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    SendKeys.SendWait("{DEL}");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        public void DeleteNextSentence()
        {
            try
            {
                // The position returned by the caret adjustment is kept for restoring the caret
                // after the deletion.
                var result = CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = NextSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    if (indexer.NewLineFound)
                    {
                        _ = text.Substring(indexer.StartIndex, indexer.EndIndex - indexer.StartIndex).StartsWith(Environment.NewLine);

                    }
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    SendKeys.SendWait("{DEL}");
                    // Setting both bounds to the saved position leaves a bare caret there.
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, result, result);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        public void DeleteCurrentSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = CurrentSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.NewLineFound)
                {
                    _ = text.Substring(indexer.StartIndex, indexer.EndIndex - indexer.StartIndex).StartsWith(Environment.NewLine);

                }
                CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.EndIndex);
                CustomCommandsHandler.HighLightSelectedArea(textArea);
                SendKeys.SendWait("{DEL}");

            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Reuses the current-sentence range but passes StartIndex as both bounds, leaving an empty
        /// selection, a bare caret, at the sentence start.
        /// </summary>
        public void CursorBeginSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = CurrentSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.StartIndex, indexer.StartIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Counterpart of CursorBeginSentence: both bounds are set at EndIndex, just past the
        /// closing terminator or at the text end.
        /// </summary>
        public void CursorEndSentence()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);
                string text = CustomCommandsHandler.GetWindowText(textArea);
                var splitUsingCursor = CustomCommandsHandler.GetCursorPosition(text);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref text, splitUsingCursor.First().Length);
                var indexer = CurrentSentenceIndexesUsingRegEx(text, splitUsingCursor);
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, indexer.EndIndex, indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
