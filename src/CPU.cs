using UnityEngine;

/// <summary>
/// Plays the turns of any player whose code in gameScript.players is 2. Update waits throwDelay
/// seconds and then throws the dice while game.gameMode is 4. It waits selectDelay seconds and then
/// moves a piece while the mode is 3. SelectPiece scores the current player's four pieces with
/// GetPieceScore and clicks the highest-scoring one. The tuning fields newPiece, canEat, inHouse
/// and roadValue weight that score.
/// </summary>
public class CPU : MonoBehaviour
{
    public game gameScript;

    public dice2d diceScript;
    /// <summary>
    /// One timer is shared by the throw wait and the select wait; it is zeroed whenever either
    /// action fires.
    /// </summary>
    public float counter;
    public float throwDelay;
    public float selectDelay;
    /// <summary>
    /// This class only ever sets these flags to true, so each one blocks its action until something
    /// outside the class clears it.
    /// </summary>
    public bool isThrow;
    public bool isSelect;

    /// <summary>
    /// Score weights: a bonus for bringing a piece out on a six, a bonus for a move that captures,
    /// a bonus for a move that reaches the house, and a bonus per unit of road travelled.
    /// </summary>
    public int newPiece;
    public int canEat;
    public int inHouse;
    public int roadValue;

    // Use this for initialization
    void Start()
    {

        if (gameScript == null) { gameScript = GameObject.Find("game").GetComponent<game>(); }
        if (diceScript == null) { diceScript = GameObject.Find("2D - Dice").GetComponent<dice2d>(); }

    }

    // Update is called once per frame
    void Update()
    {

        // The throw happens only while no winner has been set and the player whose turn it is has
        // code 2.
        if (game.gameMode == 4 && game.winner == 0 && gameScript.players[game.turn] == 2 && isThrow == false)
        {
            if (counter < throwDelay)
            {

                counter = counter + Time.deltaTime;

            }
            else
            {
                counter = 0;
                diceScript.CPUDice();
                isThrow = true;

            }
        }


        if (game.gameMode == 3 && gameScript.players[game.turn] == 2 && isSelect == false)
        {
            if (counter < selectDelay)
            {

                counter = counter + Time.deltaTime;

            }
            else
            {
                counter = 0;
                SelectPiece();
                isSelect = true;

            }


        }


    }

    void SelectPiece()
    {
        // topScore starts at 0, so a piece scoring 0 never beats another. If every score is 0, the
        // piece at index 0 is clicked anyway.
        int[] scores = new int[4];
        int topScore = 0;
        int topIndex = 0;

        switch (game.turn)
        {
            case 1:

                if (gameScript.players[1] == 2)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        scores[i] = GetPieceScore(gameScript.p1pieces[i]);

                    }

                    for (int i = 0; i < 4; i++)
                    {
                        // The strict comparison gives ties to the lower index; for example, scores
                        // {0, 170, 170, 40} pick index 1.
                        if (scores[i] > topScore)
                        {
                            topScore = scores[i];
                            topIndex = i;
                        }

                    }
                    isSelect = true;
                    // The player number passed to Click matches the turn of this case.
                    gameScript.p1pieces[topIndex].GetComponent<piece1>().Click(1);

                }
                break;
            case 2:

                if (gameScript.players[2] == 2)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        scores[i] = GetPieceScore(gameScript.p2pieces[i]);

                    }

                    for (int i = 0; i < 4; i++)
                    {
                        if (scores[i] > topScore)
                        {
                            topScore = scores[i];
                            topIndex = i;
                        }

                    }
                    isSelect = true;
                    gameScript.p2pieces[topIndex].GetComponent<piece1>().Click(2);

                }

                break;
            case 3:

                if (gameScript.players[3] == 2)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        scores[i] = GetPieceScore(gameScript.p3pieces[i]);

                    }

                    for (int i = 0; i < 4; i++)
                    {
                        if (scores[i] > topScore)
                        {
                            topScore = scores[i];
                            topIndex = i;
                        }

                    }
                    isSelect = true;
                    gameScript.p3pieces[topIndex].GetComponent<piece1>().Click(3);

                }

                break;
            case 4:

                if (gameScript.players[4] == 2)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        scores[i] = GetPieceScore(gameScript.p4pieces[i]);

                    }

                    for (int i = 0; i < 4; i++)
                    {
                        if (scores[i] > topScore)
                        {
                            topScore = scores[i];
                            topIndex = i;
                        }

                    }
                    isSelect = true;
                    gameScript.p4pieces[topIndex].GetComponent<piece1>().Click(4);

                }

                break;

        }
    }

    int GetPieceScore(GameObject piece)
    {

        int score;
        piece1 pScript;
        int pMod;


        pScript = piece.GetComponent<piece1>();

        pMod = pScript.pMode;
        score = 0;


        // A piece with pMode 2 is never chosen.
        if (pMod == 2) { return 0; }


        // A piece with pMode 0 can only score on a six, and only if its start field sField is not
        // already held by the current player; it then earns newPiece without the base of 100.
        if (pMod == 0 && game.diceNo == 6)
        {
            if (game.f[pScript.sField] != game.turn)
            {
                score = score + newPiece;
            }
            else { return 0; }
        }
        else if (pMod == 0 && game.diceNo != 6)
        {
            return 0;

        }



        // A piece with pMode 1 that can move gets a base of 100 plus its bonuses. For example,
        // with canEat 50, a road of 10 and roadValue 2, the score is 100 + 50 + 20 = 170, or 190
        // with inHouse 20 also added.
        if (pMod == 1)
        {
            if (pScript.CanCPUMove())
            {
                score = score + 100;
                if (pScript.CanCPUEat())
                {
                    score = score + canEat;
                }
                if (pScript.IsCPUHouse())
                {
                    score = score + inHouse;
                }
                score = score + (pScript.road * roadValue);

            }
            else
            {
                return 0;
            }

        }


        // Any pMode other than 0, 1 or 2 falls through with a score of 0.
        return score;
    }
}
