/*
 * Drives Boggle through scenes built by Scene.Load and checks three things: FindWords on fixed
 * boards, Run on a dictionary of one-letter words, and the Increment and Decrement buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoggleTests
{
    [Fact]
    public void FindWordsTracesSideAndDiagonalNeighboursOnce()
    {
        var boggle = Scene.Load("");
        char[][] board = { "cat".ToCharArray(), "xod".ToCharArray(), "gen".ToCharArray() };

        // The words cat, cod, dog and toe trace through adjacent cells, with cod and dog crossing
        // diagonally through the centre o. The word tot would reuse the single t, zoo is absent,
        // and the repeated cat must appear once.
        var found = boggle.FindWords(board, new[] { "cat", "cod", "dog", "toe", "tot", "cat", "zoo" });

        Assert.Equal(new[] { "cat", "cod", "dog", "toe" }, found.Order());
        Assert.Equal(string.Concat(found.Select(word => word + "\n")), boggle.resultListObject.text);
    }

    [Theory]
    [InlineData(new[] { "ab", "cd", "ef" }, new[] { "ad", "cf", "ed" }, new[] { "ad", "cf", "ed" })]
    [InlineData(new[] { "abc", "def" }, new[] { "bf", "ec", "ae", "cd" }, new[] { "ae", "bf", "ec" })]
    public void FindWordsStepsDiagonallyOnBoardsThatAreNotSquare(string[] rows, string[] words, string[] expected)
    {
        // On ab/cd/ef, the words ad, cf and ed each take one diagonal step. On abc/def, cd fails
        // because c and d are two columns apart.
        var board = rows.Select(row => row.ToCharArray()).ToArray();

        Assert.Equal(expected, Scene.Load("").FindWords(board, words).Order());
    }

    [Theory]
    [InlineData("\n")]
    [InlineData("\r\n")]
    public void RunFillsTheBoardAndListsTheWordsOnIt(string newLine)
    {
        var letters = "abcdefghijklmnopqrstuvwxyz".Select(letter => letter.ToString());
        var boggle = Scene.Load(string.Join(newLine, letters.Append("Up-to 2")));

        boggle.Run();
        // A second Run must replace the 16 slots rather than add to them, and rez must hold each
        // board letter once.
        boggle.Run();

        var board = Scene.Letters(boggle).ToList();
        Assert.Equal(16, board.Count);
        Assert.All(board, letter => Assert.Contains(letter, letters));
        Assert.Equal(board.Distinct().Order(), boggle.rez.Order());
        Assert.Equal(string.Concat(boggle.rez.Select(word => word + "\n")), boggle.resultListObject.text);
    }

    [Fact]
    public void IncrementAndDecrementResizeAndClearTheGridBetweenTwoAndTen()
    {
        var boggle = Scene.Load("a");
        // Each pass runs first so the grid is full, then presses one button repeatedly. It expects
        // the grid and word list emptied and the label, constraint count and boardDimension all at
        // the given size.
        foreach (var (press, presses, size) in new (System.Action, int, int)[] { (boggle.Increment, 3, 2), (boggle.Decrement, 9, 10) })
        {
            boggle.Run();
            for (var time = 0; time < presses; time++)
            {
                press();
            }
            Assert.Empty(boggle.container.Cast<Transform>());
            Assert.Equal("", boggle.resultListObject.text);
            Assert.Equal(($"{size} x {size}", size, size), (boggle.dimensionText.text, boggle.glg.constraintCount, boggle.boardDimension));
        }
    }
}
