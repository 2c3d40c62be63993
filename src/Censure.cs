/*
 * Detects profanity in free text by using word rules from the "Other/censure" text resource, which
 * is loaded once into a lazily created singleton. The input is lowercased and split on
 * punctuation, and ConvertWord shortens long runs of repeated letters. The private list overload
 * checks the words against exact words, roots, prefixes and suffixes. If that fails, every way of
 * gluing neighbouring words back together is tried, to catch words typed with spaces in them.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

#endregion

public class Censure
{
    #region Fields

    private static Censure _instance;

    #endregion

    #region Properties

    /// <summary>
    /// Each line is classified by asterisks: "*x*" becomes a root matched anywhere, "*x" a suffix,
    /// "x*" or "x?" a prefix, and anything else an exact word.
    /// </summary>
    private Censure()
    {
        var text = Resources.Load<TextAsset>("Other/censure");
        using (TextReader reader = new StringReader(text.text.Trim()))
        {
            while (true)
            {
                var line = reader.ReadLine();
                if (line == null) break;

                // ё is folded to е here and in IsMatches, so the rules and the input use the same
                // spelling.
                line = line.Trim().Replace('ё', 'е');
                if (line.StartsWith("*"))
                {
                    if (line.EndsWith("*"))
                        _roots.Add(line.Substring(1, line.Length - 2));
                    else
                        _suffixs.Add(line.Substring(1));
                }
                else
                {
                    if (line.EndsWith("*"))
                        _prefixs.Add(line.Substring(0, line.Length - 1));
                    else
                    {
                        if (line.EndsWith("?"))
                            _prefixs.Add(line.Substring(0, line.Length - 1));
                        else
                        {
                            // Duplicate lines are skipped; the dictionary only acts as a set, and
                            // its values are always null.
                            if (!_words.ContainsKey(line))
                                _words.Add(line, null);
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region Static methods

    private static readonly char[] _splitters = new[]
        {' ', '\t', '\n', '\r', ',', '.', ';', '!', '?', '%', '$', '#', '@', '~', '\'', '"', '^', '+', '_', '-', '=', '>', '<', '/', '\\', '*', '|', '(', ')', '<', '>', '[', ']', '`', '№'};

    public static Censure Instance
    {
        // The first access reads and parses the resource, so the first IsMatches call pays the
        // loading cost.
        get { return _instance ?? (_instance = new Censure()); }
    }

    private readonly Dictionary<string, string> _words = new Dictionary<string, string>();

    private readonly List<string> _prefixs = new List<string>();

    private readonly List<string> _suffixs = new List<string>();

    private readonly List<string> _roots = new List<string>();

    /// <summary>
    /// Collapses each run of one repeated character to at most two copies, so "aaaab" becomes
    /// "aab". The counter resets whenever the character changes.
    /// </summary>
    private static string ConvertWord(string word)
    {
        var sb = new StringBuilder();
        var previous = ' ';
        var count = 0;
        foreach (var character in word)
        {
            if (character != previous)
            {
                previous = character;
                sb.Append(character);
                count = 0;
                continue;
            }
            count++;
            if (count < 2) sb.Append(character);
        }
        return sb.ToString();
    }

    public static bool IsMatches(string text)
    {
        var words = (text ?? string.Empty).ToLower().Replace('ё', 'е').Split(_splitters, StringSplitOptions.RemoveEmptyEntries);
        var converted = new List<string>();
        // Each split word is collapsed in place, and the gluing pass below reuses these collapsed
        // words.
        for (var i = 0; i < words.Length; i++) words[i] = ConvertWord(words[i]);

        converted.AddRange(words);
        if (IsMatches(converted)) return true;
        converted.Clear();
        if (words.Length > 0)
        {
            // spaces[i] true means a break between words i and i+1; starting all false glues every
            // word into one.
            var spaces = new bool[words.Length - 1];
            do
            {
                var word = new StringBuilder();
                word.Append(words[0]);
                for (var i = 0; i < spaces.Length; i++)
                    if (spaces[i])
                    {
                        var wordc = ConvertWord(word.ToString());
                        // Pieces of two characters or fewer are dropped. For "ab","cd","e" with a
                        // break after "ab", only "cde" is kept.
                        if (wordc.Length > 2)
                            converted.Add(wordc);
                        word = new StringBuilder();
                        word.Append(words[i + 1]);
                    }
                    else
                        word.Append(words[i + 1]);
                var wordx = ConvertWord(word.ToString());
                if (wordx.Length > 2)
                    converted.Add(wordx);
            } while (!AddOne(ref spaces));
        }
        // converted now holds the pieces from every split pattern together, so a single check
        // covers them all.
        return IsMatches(converted);
    }

    private static bool IsMatches(List<string> words)
    {
        foreach (var word in words)
        {
            if (Instance._words.ContainsKey(word))
            {
                return true;
            }
        }
        foreach (var text in words)
        {
            foreach (var root in Instance._roots)
            {
                if (text.Contains(root)) return true;
            }
            foreach (var prefix in Instance._prefixs)
            {
                if (text.StartsWith(prefix)) return true;
            }
            foreach (var suffix in Instance._suffixs)
            {
                if (text.EndsWith(suffix)) return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Treats spaces as a binary counter with index 0 lowest: it clears true bits and carries until
    /// it sets a false one. It returns true only after all bits were true, so the do-loop runs
    /// 2^(n-1) times, once for a single word.
    /// </summary>
    private static bool AddOne(ref bool[] spaces, int index = 0)
    {
        if (index >= spaces.Length)
            return true;
        if (spaces[index])
        {
            spaces[index] = false;
            return AddOne(ref spaces, index + 1);
        }
        spaces[index] = true;
        return false;
    }

    #endregion
}
