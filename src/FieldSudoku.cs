using UnityEngine;

/// <summary>
/// The boards of the game (-1 is an empty cell) and the puzzle generator.
/// </summary>
public class FieldSudoku : MonoBehaviour {
    public int[][] currentCells;
    public int[][] solutionCells;

    private static System.Random random = new System.Random();

    void Awake () {
        currentCells = new int[9][];
        solutionCells = new int[9][];
        for (int i = 0; i < 9; i++) {
            currentCells[i] = new int[9];
            solutionCells[i] = new int[9];
            for (int j = 0; j < 9; j++) {
                currentCells[i][j] = -1;
                solutionCells[i][j] = -1;
            }
        }
    }

    /// <summary>
    /// Makes a new puzzle with a unique solution and exactly countGivens filled cells.
    /// </summary>
    public void generate (int countGivens) {
        int[] grid;
        int[] puzzle;
        do {
            grid = new int[81];
            solve(grid, new int[27], 1, true);
            puzzle = (int[])grid.Clone();
        } while (!dig(puzzle, countGivens));

        for (int i = 0; i < 81; i++) {
            solutionCells[i / 9][i % 9] = grid[i];
            currentCells[i / 9][i % 9] = puzzle[i] == 0 ? -1 : puzzle[i];
        }
    }

    /// <summary>
    /// Empties cells in random order while the solution stays unique; false when it stops above
    /// countGivens.
    /// </summary>
    private static bool dig (int[] puzzle, int countGivens) {
        int left = 81;
        foreach (int i in shuffled(81)) {
            if (left == countGivens) {
                break;
            }
            int digit = puzzle[i];
            puzzle[i] = 0;
            if (countSolutions(puzzle) == 1) {
                left--;
            }
            else {
                puzzle[i] = digit;
            }
        }
        return left == countGivens;
    }

    /// <summary>
    /// Solutions of the puzzle, counting no further than 2.
    /// </summary>
    private static int countSolutions (int[] puzzle) {
        int[] used = new int[27];
        for (int i = 0; i < 81; i++) {
            if (puzzle[i] != 0) {
                mark(used, i, 1 << puzzle[i]);
            }
        }
        return solve((int[])puzzle.Clone(), used, 2, false);
    }

    /// <summary>
    /// Backtracking on the empty cell with the fewest candidates. used holds the digit bits of the
    /// rows (0..8), columns (9..17) and boxes (18..26). Counts solutions up to limit; a grid that
    /// reaches the limit is left filled with the last one. shuffle tries the digits in random order.
    /// </summary>
    private static int solve (int[] grid, int[] used, int limit, bool shuffle) {
        int cell = -1;
        int candidates = 0;
        int fewest = 10;
        for (int i = 0; i < 81 && fewest > 1; i++) {
            if (grid[i] != 0) {
                continue;
            }
            int mask = ~(used[i / 9] | used[9 + i % 9] | used[18 + i / 27 * 3 + i % 9 / 3]) & 0x3FE;
            int count = 0;
            for (int m = mask; m != 0; m &= m - 1) {
                count++;
            }
            if (count < fewest) {
                cell = i;
                candidates = mask;
                fewest = count;
            }
        }
        if (cell == -1) {
            return 1;
        }

        int found = 0;
        int[] order = shuffle ? shuffled(9) : null;
        for (int k = 0; k < 9; k++) {
            int bit = 1 << ((shuffle ? order[k] : k) + 1);
            if ((candidates & bit) == 0) {
                continue;
            }
            grid[cell] = (shuffle ? order[k] : k) + 1;
            mark(used, cell, bit);
            found += solve(grid, used, limit - found, shuffle);
            mark(used, cell, bit);
            if (found >= limit) {
                return found;
            }
        }
        grid[cell] = 0;
        return found;
    }

    /// <summary>
    /// Toggles a digit bit in the row, column and box of a cell.
    /// </summary>
    private static void mark (int[] used, int cell, int bit) {
        used[cell / 9] ^= bit;
        used[9 + cell % 9] ^= bit;
        used[18 + cell / 27 * 3 + cell % 9 / 3] ^= bit;
    }

    /// <summary>
    /// 0..count-1 in random order.
    /// </summary>
    private static int[] shuffled (int count) {
        int[] order = new int[count];
        for (int i = 0; i < count; i++) {
            int j = random.Next(i + 1);
            order[i] = order[j];
            order[j] = i;
        }
        return order;
    }
}
