/*
 * Runs a console grid game on Feld, indexed as Feld[row, column], with the player at x/y and the
 * target at xp/yp. The constructor builds a bordered field. createPlayer and createTarget place
 * "o" and "." on random inner cells. move shifts the player one cell per key, and check scores and
 * replaces the target on a match. anzeigen redraws the field.
 */
using System;

namespace Game
{
    class World
    {
        //Attribute
        int breite;
        int höhe;
        string[,] Feld;
        string player = "o";
        int x;
        int y;
        int xp;
        int yp;
        Random rnd = new Random();
        int score = 0;

        public World() //Konstruktor
        {
            do
            {
                Console.Write("Breite des Feldes: ");
            } while (!int.TryParse(Console.ReadLine(), out breite) || breite < 1);
            // Two is added so the entered size counts only inner cells; e.g. 5 gives breite 7,
            // border columns 0 and 6, playable columns 1 to 5.
            breite = breite + 2;
            do
            {
                Console.Write("Höhe des Feldes: ");
            } while (!int.TryParse(Console.ReadLine(), out höhe) || höhe < 1);
            höhe = höhe + 2;
            Feld = new string[höhe, breite];

            for (int i = 0; i < höhe; i++)
            {
                for (int a = 0; a < breite; a++)
                {
                    Feld[i, a] = " ";
                }
            }

            // These "+" cells are the border, which the movement clamps keep the player off.
            for (int i = 0; i < höhe; i++)
            {
                Feld[i, 0] = "+";
                Feld[i, breite - 1] = "+";
            }
            for (int i = 0; i < breite; i++)
            {
                Feld[0, i] = "+";
                Feld[höhe - 1, i] = "+";
            }
        }

        public void anzeigen()
        {
            Console.Clear();
            for (int i = 0; i < höhe; i++)
            {
                for (int a = 0; a < breite; a++)
                {
                    Console.Write(" " + Feld[i, a]);
                    if (a == breite - 1)
                    {
                        Console.WriteLine();
                    }
                }
            }
            Console.WriteLine("\nScore: " + score);
        }
        public void move()
        {
            // Keys other than w, a, s, d match no case and change nothing.
            string k = Console.ReadKey().KeyChar.ToString();
            switch (k)
            {
                case "w":
                    // If a new target landed on the player's cell, its "." is restored on leaving;
                    // otherwise the cell is blanked.
                    Feld[y, x] = x == xp && y == yp ? "." : " ";
                    y--;
                    // Row 0 is the top border, so the player stops at row 1.
                    if (y < 1)
                    {
                        y = 1;
                    }
                    Feld[y, x] = player;
                    break;

                case "a":
                    Feld[y, x] = x == xp && y == yp ? "." : " ";
                    x--;
                    if (x < 1)
                    {
                        x = 1;
                    }
                    Feld[y, x] = player;
                    break;

                case "d":
                    Feld[y, x] = x == xp && y == yp ? "." : " ";
                    x++;
                    // Column breite - 1 is the right border, so the player is pushed back to
                    // breite - 2.
                    if (x == breite - 1)
                    {
                        x = breite - 2;
                    }
                    Feld[y, x] = player;
                    break;

                case "s":
                    Feld[y, x] = x == xp && y == yp ? "." : " ";
                    y++;
                    if (y == höhe - 1)
                    {
                        y = höhe - 2;
                    }
                    Feld[y, x] = player;
                    break;
            }
        }
        public void createPlayer()
        {
            // Next excludes its upper bound, so x falls in 1 to breite - 2, inside the border.
            x = rnd.Next(1, breite - 1);
            y = rnd.Next(1, höhe - 1);
            Feld[y, x] = player;
        }
        public void createTarget()
        {
            xp = rnd.Next(1, breite - 1);
            yp = rnd.Next(1, höhe - 1);
            Feld[yp, xp] = ".";
        }
        public void check()
        {
            // A match counts one point and places the next target at once.
            if (x == xp && y == yp)
            {
                score++;
                createTarget();
            }
        }
    }
}
