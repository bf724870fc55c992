using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valrirex.Library
{
  public class ProperSpecialWords : ArrayList
  {
    public ProperSpecialWords()
        : base()
    {
      Add("van");
      Add("von");
      Add("de");
      Add("der");
      Add("di");
      Add("da");
      Add("of");
      Add("the");
      Add("HRH");
      Add("HRM");
      Add("H.R.H.");
      Add("H.R.M.");
      Add("PhD");
    }
  }

  public class ProperSpecialCases : ArrayList
  {
    public ProperSpecialCases()
    {
      this.Add("'");
      this.Add(".");
      this.Add("-");
      this.Add("Mc");
      this.Add("Mac");
    }
  }

  public static class ProperCase
  {
    /// <summary>
    /// ASCII letters only. An accented letter is not taken as the first letter.
    /// </summary>
    private static char[] _alphabetArray = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

    public static ProperSpecialCases specialCases = new ProperSpecialCases();
    public static ProperSpecialWords specialWords = new ProperSpecialWords();
    public static string Proper(string input)
    {
      if (string.IsNullOrEmpty(input))
        return input;

      // Only all-lower or all-upper input is recased. Mixed case comes back untouched and
      // untrimmed.
      if (input.ToLower().Equals(input) || input.ToUpper().Equals(input))
      {
        input = input.Trim();
        // Runs of spaces collapse to one. Tabs and other whitespace stay inside parts.
        string[] parts = input.Split(' ').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

        for (int i = 0; i < parts.Length; i++)
        {
          parts[i] = WordToProperCase(parts[i]);
        }
        string output = string.Join(" ", parts);

        return output;
      }

      return input;
    }

    static string WordToProperCase(string word)
    {
      if (string.IsNullOrWhiteSpace(word))
        return string.Empty;

      // Order matters. Prefixes first, then exact special words restore their listed form (e.g.
      // "van"), then Roman numerals.
      var properWord = CapitalizeFirstLetter(word);

      foreach (string specialCase in specialCases)
      {
        properWord = ProperSpecialCases(properWord, specialCase);
      }

      foreach (string specialWordsword in specialWords)
      {
        properWord = ProperSpecialWords(properWord, specialWordsword);
      }

      properWord = DealWithRomanNumerals(properWord);

      return properWord;
    }

    static string ProperSpecialCases(string word, string prefix)
    {
      string wordLower = word.ToLower();
      string prefixLower = prefix.ToLower();

      if (wordLower.Contains(prefixLower) == false)
        return word;

      // Only the first occurrence is handled, e.g. "Mcdonald" gives "McDonald" and "O'neil" gives
      // "O'Neil".
      int index = wordLower.IndexOf(prefixLower, StringComparison.Ordinal);

      //word itself is some form of prefix itself, such as Mc or Mac
      if (index + prefix.Length == word.Length)
        return word;

      // The prefix is written in its listed casing, replacing the word's own.
      return word.Substring(0, index) + prefix + CapitalizeFirstLetter(word.Substring(index + prefix.Length));
    }

    static string ProperSpecialWords(string word, string specialWord)
    {
      // Matched ignoring case, and the listed form is returned, e.g. "phd" gives "PhD".
      if (word.Equals(specialWord, StringComparison.InvariantCultureIgnoreCase))
        return specialWord;

      return word;
    }

    static string DealWithRomanNumerals(string word)
    {
      // A word matching a table entry or a tens+ones pair, e.g. "iv" or "xliv", comes back upper
      // case.
      List<string> upTo10 = new List<string>() { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX" };
      List<string> upTo100by10 = new List<string>() { "X", "XX", "XXX", "XL", "L", "LX", "LXX", "LXXX", "XC", "C" };

      foreach (string oneToNineRomanNumber in upTo10)
      {
        if (word.Equals(oneToNineRomanNumber, StringComparison.InvariantCultureIgnoreCase))
          return oneToNineRomanNumber;
      }

      foreach (string oneToHundredRomanNumber in upTo100by10)
      {
        foreach (string oneToNineRomanNumber in upTo10)
        {
          if (word.Equals(oneToHundredRomanNumber + oneToNineRomanNumber, StringComparison.InvariantCultureIgnoreCase))
            return oneToHundredRomanNumber + oneToNineRomanNumber;
        }

      }

      return word;
    }

    static string CapitalizeFirstLetter(string word)
    {
      word = word.Trim();
      //To cover cases like  "(stuff)" and "Mc-Donald" 
      int index = word.IndexOfAny(_alphabetArray);
      if (index == -1)
        return word;

      string beginning = word.Substring(0, index);

      string firstLetter = word.Substring(index, 1);
      string restLetter = word.Substring(index + 1);

      // The rest is lowered only when it has no lower-case letters, so inner casing like
      // "McDonald" survives.
      if (restLetter.ToUpper().Equals(restLetter))
        restLetter = restLetter.ToLower();

      return beginning + firstLetter.ToUpper() + restLetter;
    }
  }
}
