/*
 * Generates a random square board of lowercase letters and lists which words from an
 * inspector-supplied dictionary can be traced on it. Run clears the previous board, fills a new
 * one and shows a text cell for each letter, then hands the board to FindWords. FindWords builds a
 * trie from the dictionary and depth-first searches from every cell, moving to any of the eight
 * neighbours. Found words are appended to the result text as they are discovered.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Boggle : MonoBehaviour
{
    public Transform slot;
    public Transform container;
    public Text resultListObject;

    public int boardDimension = 4;

    public List<string> rez = new();

    public GridLayoutGroup glg;

    public Text dimensionText;

    [TextArea(5, 25)]
    public string dict;

    void Start()
    {
        // The grid wraps after boardDimension cells, so the cells created row by row in Run form a
        // square.
        glg.constraintCount = boardDimension;
    }

    /// <summary>
    /// Shrinks the board by one, down to a minimum of 2, and wipes the current board and results.
    /// </summary>
    public void Increment()
    {
        if (boardDimension > 2)
        {
            boardDimension--;
            glg.constraintCount = boardDimension;
            dimensionText.text = boardDimension.ToString() + " x " +boardDimension.ToString();
            Clear();
        }
    }
    /// <summary>
    /// Grows the board by one, up to a maximum of 10, and wipes the current board and results.
    /// </summary>
    public void Decrement()
    {
        if (boardDimension < 10)
        {
            boardDimension++;
            glg.constraintCount = boardDimension;
            dimensionText.text = boardDimension.ToString() + " x " + boardDimension.ToString();
            Clear();
        }
    }

    /// <summary>
    /// Returns the outer array with every row still null, so Run must allocate each row before
    /// using it.
    /// </summary>
    private char[][] Clear()
    {
        var board = new char[boardDimension][];

        resultListObject.text = "";

        foreach(Transform child in container)
        {
            Destroy(child.gameObject);
        }

        return board;
    }

    public void Run()
    {
        var board = Clear();

        // Lines are split on both CRLF and LF, so the dictionary text may use either line ending.
        var words = dict.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None).ToList();
        for (int k = 0; k < words.Count; k++)
        {
            // Apostrophes are stripped so that a word like "don't" becomes "dont" and passes the
            // a..z filter in InitializeTrieNode.
            words[k] = words[k].Replace("'","");
        }

        for (int i = 0; i < board.Length; i++)
        {
            board[i] = new char[boardDimension];
            for(int j = 0; j < board[i].Length; j++)
            {
                board[i][j] = letters[Random.Range(0, letters.Length)];
                // The letter is written into the first child of the new slot, which must carry a
                // Text component.
                GameObject s = Instantiate(slot, Vector3.zero, Quaternion.identity, container).transform.GetChild(0).gameObject;
                s.GetComponent<Text>().text = board[i][j].ToString();
            }
        }
        FindWords(board, words.ToArray());
    }

    private string letters = "abcdefghijklmnopqrstuvwxyz";

    public class TrieNode
    {
        public string word;
        public TrieNode[] next = new TrieNode[26];
    }

    public IList<string> FindWords(char[][] board, string[] words)
    {
        var result = new List<string>();
        // A new trie is built on every call, because the search clears words from it once they are
        // found.
        var root = InitializeTrieNode(words);

        for (int i = 0; i < board.Length; i++)
        {
            // Using board[0].Length as the width assumes every row has the same length, which
            // holds for the square board Run builds.
            for (int j = 0; j < board[0].Length; j++)
            {
                depthFirstSearch(board, i, j, root, result);
            }
        }
        // rez keeps the latest result list, so it can be read after the run.
        rez = result;
        return result;
    }

    public void depthFirstSearch(char[][] board, int i, int j, TrieNode p, List<string> res)
    {
        char c = board[i][j];
        // '#' marks a cell already on the current path, so no cell is used twice in one word.
        // Board letters come only from a..z, so c - 97 gives 0..25.
        if (c == '#' || p.next[c - 97] == null)
        {
            return;
        }
        p = p.next[c - 97];
        if (p.word != null)
        {
            res.Add(p.word);
            resultListObject.text += p.word + "\n";
            // Clearing the word stops it from being reported again when another path spells it.
            p.word = null;
        }

        board[i][j] = '#';

        if (i > 0) depthFirstSearch(board, i - 1, j, p, res);
        if (j > 0) depthFirstSearch(board, i, j - 1, p, res);
        if (i < board.Length - 1) depthFirstSearch(board, i + 1, j, p, res);
        if (j < board[0].Length - 1) depthFirstSearch(board, i, j + 1, p, res);

        if (i < board.Length - 1 && j < board[0].Length - 1) depthFirstSearch(board, i + 1, j + 1, p, res);
        if (i > 0 && j < board[0].Length - 1) depthFirstSearch(board, i - 1, j + 1, p, res);
        if (i < board.Length - 1 && j > 0) depthFirstSearch(board, i + 1, j - 1, p, res);
        if (i > 0 && j > 0) depthFirstSearch(board, i - 1, j - 1, p, res);

        // Restoring the cell lets other paths through this cell use its letter.
        board[i][j] = c; //reset the char to its orig value when leaving scope
    }

    public TrieNode InitializeTrieNode(string[] words)
    {
        TrieNode root = new();
        foreach (var word in words)
        {
            // A word with any character but 'a'..'z', such as an uppercase letter, a digit or a
            // hyphen, can't be traced on the board, so it is skipped.
            if (word.Any(c => c < 'a' || c > 'z'))
            {
                continue;
            }
            TrieNode p = root;
            foreach (var c in word.ToCharArray())
            {
                // Only lowercase 'a'..'z' is left, which gives an index from 0 to 25.
                int index = c - 97;
                if (p.next[index] == null)
                {
                    p.next[index] = new TrieNode();
                }
                p = p.next[index];
            }
            p.word = word;
        }
        return root;
    }
}
