using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Keeps the shared hex board and finds enemy paths across it with a breadth-first search. Cells
/// are addressed as (plane, x, y), and planes 0 and 1 interleave to form the hex grid.
/// </summary>
public class SimpleMovement : MonoBehaviour
{

    public float xPos;
    public float yPos;

    /// <summary>
    /// Index of the first free row in coordsToCheck, found by scanning column 0 for -1.
    /// </summary>
    public int firstNull;
    public int lastNotNull;

    public int firstCheckedCoordsNull;

    /// <summary>
    /// Horizontal and vertical step between cell centres in world units. All of the placement maths
    /// below is built from these two values.
    /// </summary>
    public float moveDistancex = 0.72f;
    public float moveDistancey = 0.5f;

    /// <summary>
    /// Rows are (plane, x, y, distance from start), and -1 in column 0 marks an unused row. Holds
    /// every node the search has expanded, in the order they were expanded.
    /// </summary>
    public int[,] checkedCoords = new int[1248, 4];

    /// <summary>
    /// Search queue with the same row layout. Rows are appended at the first -1 and never removed,
    /// so nodeNum walking forward through it acts as the queue's read position.
    /// </summary>
    public int[,] coordsToCheck = new int[1248, 4];
    public bool coordsToCheckEMPTY;

    public int[,] pathCoords = new int[2496, 4];

    public bool foundFinish;

    public GameObject prefab;

    public GameObject cannon;

    public GameObject EMPTY;

    public GameObject redBoi;
    public GameObject greenBoi;
    Rigidbody2D rb;

    public GameObject pathfindingNumbersPrefab;
    public float pathfindingXpos;
    public float pathfindingYpos;

    public int[,] checkingCoordinate = new int[1248, 4];

    public string sillyString = "";

    public int a;
    public int x;
    public int y;

    public int searchIndex;
    public int endPosIndex;

    public int highestPathIndex;

    public bool stillLooping = true;

    public bool hexagonFound;

    public int count;

    public int originalIndex;

    public int checkingCoordinatePosition;

    public bool nodeFound;

    public int pathCoordsIndex;

    public GameObject objectPrefab;
    public int objectCount;


    /// <summary>
    /// Square-grid placement. Cell (1, 1) lands at (0.18 + 0.72, 0.2 + 0.5) = (0.9, 0.7).
    /// </summary>
    void MoveToSquare(int x, int y)
    {
        xPos = 0.18f + moveDistancex * x;
        yPos = 0.2f + moveDistancey * y;
    }

    /// <summary>
    /// Indexed [plane, x, y]. It is static, so every instance and StaticVariables share one board
    /// and it outlives scene loads. Only y 0..10 is ever filled. Cells with y 11..25 stay null,
    /// never equal "EMPTY", and so block the search like a taken cell.
    /// </summary>
    public static string[,,] gameBoard = new string[2, 25, 26];

    /// <summary>
    /// Marks every usable cell free. It must run before findPath, which treats anything but "EMPTY"
    /// as blocked.
    /// </summary>
    void initialiseGameBoard()
    {
        for(int plane = 0; plane < 2; plane++)
        {
            for(int x = 0; x < 25; x++)
            {
                for(int y = 0; y < 11; y++)
                {
                    gameBoard[plane, x, y] = "EMPTY";
                }
            }
        }
    }

    /// <summary>
    /// Plane 1 sits half a step left and half a row up from plane 0. Example: plane 1, x 1, y 0
    /// gives x = 0.18 - 0.36 + 0.72 = 0.54 and y = 0.2 + 0.5 = 0.7.
    /// </summary>
    void MoveToHexagon(int a, int x, int y)
    {   

        if (a == 0)
        {
            xPos = 0.18f + moveDistancex * x;
            yPos = 0.2f + 2 * moveDistancey * y;
        }
        else if (a == 1)
        {
            xPos = 0.18f - moveDistancex / 2 + moveDistancex * x;
            yPos = 0.2f + moveDistancey + 2 * moveDistancey * y;
        }
    }

    /// <summary>
    /// Board indices are shifted by (12, 4) on plane 0 and (11, 5) on plane 1, so plane 0 cell (12,
    /// 4) lands at (0.18, 0.2). With these offsets, plane 1 cell (x, y) sits 0.36 right of and 0.5
    /// below plane 0 cell (x, y), which is the layout the neighbour formulas in findPath follow. A
    /// plane other than 0 or 1 matches neither branch and reuses the previous xPos and yPos.
    /// </summary>
    void placeObject(int a, int x, int y, GameObject ID, bool spaceTaken)
    {
        if (a == 0)
        {
            xPos = 0.18f + moveDistancex * (x-12);
            yPos = 0.2f + 2 * moveDistancey * (y-4);
        }
        else if (a == 1)
        {
            xPos = 0.18f - moveDistancex / 2 + moveDistancex * (x-11);
            yPos = 0.2f + moveDistancey + 2 * moveDistancey * (y-5);
        }

        Instantiate(ID, new Vector2(xPos, yPos), Quaternion.identity); //this places an object
        // Only a cell marked taken here blocks findPath. Markers placed with spaceTaken false
        // leave the cell free.
        if (spaceTaken) { 
            gameBoard[a, x, y] = "taken";
        }
    }

    /// <summary>
    /// Breadth-first search from startPos to endPos, both given as (plane, x, y). Returns rows
    /// running from the end cell back to the start, each with its distance from the start in column
    /// 3. If the end was never reached, the rows begin at the farthest node searched. The cells it
    /// visits stay marked "pathFinding" on the shared board until the next call.
    /// </summary>
    public int[,] findPath(int[] startPos, int[] endPos) //code to find a path from point A to point B
    {

        coordsToCheck = new int[1248, 4];
        checkedCoords = new int[1248, 4];
        foundFinish = false; //setup variables that need reset 
        // Clears the previous call's marks first. They are not "EMPTY", so if left in place they
        // would block this search.
        for (int plane = 0; plane < 2; plane++)
        {
            for (int x = 0; x < 25; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    if (gameBoard[plane, x, y] == "pathFinding")
                    {
                        gameBoard[plane, x, y] = "EMPTY"; //remove all the pathfinding numbers on the board
                    }
                }
            }
        }

        // -1 in column 0 is what the first-free-row scans look for, and what the loops below treat
        // as an unused row.
        for (int i = 0; i < 1248; i++) //empty arrays modified earlier
        {
            for (int j = 0; j < 4; j++)
            {
                coordsToCheck[i, j] = -1;
                checkedCoords[i, j] = -1;
            }
        }

        // This compares the three values. When they are equal, the search and backtrack are
        // skipped and pathCoords is returned as earlier code left it.
        if (!startPos.SequenceEqual(endPos)) //if the start position and end position are not the same, search for a path
        {

            coordsToCheck[0, 0] = startPos[0];
            coordsToCheck[0, 1] = startPos[1];
            coordsToCheck[0, 2] = startPos[2];
            // The start has distance 0, which is what ends the backtrack. The start is not marked
            // on the board, so if it is free a neighbour can queue it again at distance 2.
            coordsToCheck[0, 3] = 0;




            // Walks the whole queue. Rows still -1 give plane -1 or 2, which throws on the board
            // index and is caught, so only rows up to the last queued node do any work. The break
            // comes on the pass after the end is found, so the remaining directions of the current
            // node still run.
            for (int nodeNum = 0; nodeNum < coordsToCheck.GetLength(0); nodeNum++) //this for loop is the main part of the pathfinding code
            {
                if (foundFinish)
                {
                    break;
                }
                #region node up left
                // Up left: from plane 0 this is plane 1 (x - 1, y + 1); from plane 1 it is plane 0
                // (x, y). An index off the board throws before anything is written, and the catch
                // skips just this direction.
                try
                {
                    a = 1 - coordsToCheck[nodeNum, 0];
                    x = (coordsToCheck[nodeNum, 1] - (1 - coordsToCheck[nodeNum, 0]));
                    y = (coordsToCheck[nodeNum, 2] + (1 - coordsToCheck[nodeNum, 0]));
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        // Marking the cell stops another node from queuing it, so each cell keeps
                        // the distance of the first, shortest route to it.
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    // This is tested even when the cell is not "EMPTY", so the end may be a taken
                    // cell. The end gets distance one more than the current node, which makes it
                    // the highest distance in checkedCoords.
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array

                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region node up right
                // Up right: from plane 0, plane 1 (x, y + 1); from plane 1, plane 0 (x + 1, y).
                try
                {
                    a = 1 - coordsToCheck[nodeNum, 0];
                    x = (coordsToCheck[nodeNum, 1] + (coordsToCheck[nodeNum, 0]));
                    y = (coordsToCheck[nodeNum, 2] + (1 - coordsToCheck[nodeNum, 0]));
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array

                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region node middle
                // Right: same plane, x + 1.
                try
                {
                    a = coordsToCheck[nodeNum, 0];
                    x = coordsToCheck[nodeNum, 1] + 1;
                    y = coordsToCheck[nodeNum, 2];
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array


                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region node down right
                // Down right: from plane 0, plane 1 (x, y); from plane 1, plane 0 (x + 1, y - 1).
                try
                {
                    a = 1 - coordsToCheck[nodeNum, 0];
                    x = coordsToCheck[nodeNum, 1] + coordsToCheck[nodeNum, 0];
                    y = coordsToCheck[nodeNum, 2] - coordsToCheck[nodeNum, 0];
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array
                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region node down left
                // Down left: from plane 0, plane 1 (x - 1, y); from plane 1, plane 0 (x, y - 1).
                try
                {
                    a = 1 - coordsToCheck[nodeNum, 0];
                    x = (coordsToCheck[nodeNum, 1] - (1 - coordsToCheck[nodeNum, 0]));
                    y = (coordsToCheck[nodeNum, 2] - (coordsToCheck[nodeNum, 0]));
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array
                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region node middle left
                // Left: same plane, x - 1.
                try
                {
                    a = coordsToCheck[nodeNum, 0];
                    x = coordsToCheck[nodeNum, 1] - 1;
                    y = coordsToCheck[nodeNum, 2];
                    searchIndex = coordsToCheck[nodeNum, 3];

                    for (int nullTest = 0; nullTest < coordsToCheck.GetLength(0); nullTest++) //this finds the first empyt / null entry in the coordsToCheck list
                    {
                        if (coordsToCheck[nullTest, 0] == -1)
                        {
                            firstNull = nullTest;
                            break;
                        }
                    }

                    if (gameBoard[a, x, y] == "EMPTY") //if the game board space this coordinate is pointing to is empty
                    {
                        gameBoard[a, x, y] = "pathFinding"; //sets the game board space to 'pathfinding' so its part of the path
                        coordsToCheck[firstNull, 0] = a;
                        coordsToCheck[firstNull, 1] = x;
                        coordsToCheck[firstNull, 2] = y;
                        coordsToCheck[firstNull, 3] = searchIndex + 1; //adds new coordinate to the list of coords to check

                    }
                    if (a == endPos[0] && x == endPos[1] && y == endPos[2]) //if the coordinate this is considering is equal to the target position, the path is done
                    {

                        foundFinish = true;

                        for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++)
                        {
                            if (checkedCoords[nullTest, 0] == -1)
                            {
                                firstCheckedCoordsNull = nullTest;

                                break;
                            }
                        }

                        checkedCoords[firstCheckedCoordsNull, 0] = a;
                        checkedCoords[firstCheckedCoordsNull, 1] = x;
                        checkedCoords[firstCheckedCoordsNull, 2] = y;
                        checkedCoords[firstCheckedCoordsNull, 3] = searchIndex + 1; //placing the end of the path into the final array
                    }
                }
                catch (Exception)
                {

                }
                #endregion
                // The node itself goes in after its neighbours, so a found end sits before it. A
                // row still -1 copies -1s into the first free row and so changes nothing.
                for (int nullTest = 0; nullTest < checkedCoords.GetLength(0); nullTest++) //adding node to checked coords
                {
                    if (checkedCoords[nullTest, 0] == -1)
                    {
                        firstCheckedCoordsNull = nullTest;
                        break;
                    }
                }

                checkedCoords[firstCheckedCoordsNull, 0] = coordsToCheck[nodeNum, 0];
                checkedCoords[firstCheckedCoordsNull, 1] = coordsToCheck[nodeNum, 1];
                checkedCoords[firstCheckedCoordsNull, 2] = coordsToCheck[nodeNum, 2];
                checkedCoords[firstCheckedCoordsNull, 3] = coordsToCheck[nodeNum, 3];
                // Debug text only; nothing in this class reads it.
                sillyString = nodeNum + "" + coordsToCheck.GetLength(0) + foundFinish;
            }



            highestPathIndex = 0;
            checkingCoordinate = new int[5, 4];
            checkingCoordinatePosition = 0;
            nodeFound = false;



            // Rows are zero-filled, not -1. The trim after the backtrack relies on that zero
            // padding.
            pathCoords = new int[1248, 4];
            // Row 0 takes the first cell, so stepping back writes from row 1.
            pathCoordsIndex = 1;
            // The highest distance is the end cell when it was reached; otherwise it is the
            // farthest node searched. Strict > keeps the first row holding that distance.
            for (int index = 0; index < checkedCoords.GetLength(0); index++) //find node with highest number (end of path)
            {
                if (checkedCoords[index, 3] > highestPathIndex)
                {
                    highestPathIndex = checkedCoords[index, 3];
                    checkingCoordinatePosition = index;
                }
            }

            pathCoords[0, 0] = checkedCoords[checkingCoordinatePosition, 0];
            pathCoords[0, 1] = checkedCoords[checkingCoordinatePosition, 1];
            pathCoords[0, 2] = checkedCoords[checkingCoordinatePosition, 2];
            pathCoords[0, 3] = checkedCoords[checkingCoordinatePosition, 3];

            // Steps back one ring per pass. Each pass looks for a neighbour in checkedCoords whose
            // distance is exactly one lower, tries the six directions in the search's order, and
            // takes the first hit. The loop ends once the current node has distance 0, which is
            // the start.
            while (checkedCoords[checkingCoordinatePosition, 3] != 0)
            {
                // These direction formulas must match the search regions above, or a parent beside
                // the node is never matched.
                if (!nodeFound)
                {
                    a = 1 - checkedCoords[checkingCoordinatePosition, 0];
                    x = (checkedCoords[checkingCoordinatePosition, 1] - ( 1 - checkedCoords[checkingCoordinatePosition, 0]));
                    y = (checkedCoords[checkingCoordinatePosition, 2] + (1 - checkedCoords[checkingCoordinatePosition, 0]));

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        // After a match, checkingCoordinatePosition already points at the new
                        // node, so any later rows in this scan are compared against a distance one
                        // further back.
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;


                }
                }
                }

                if (!nodeFound)
                {
                    a = 1 - checkedCoords[checkingCoordinatePosition, 0];
                    x = checkedCoords[checkingCoordinatePosition, 1] +( checkedCoords[checkingCoordinatePosition, 0]);
                    y = checkedCoords[checkingCoordinatePosition, 2] + (1 - checkedCoords[checkingCoordinatePosition, 0]);

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;

                        }
                    }
                }

                if (!nodeFound)
                {
                    a = checkedCoords[checkingCoordinatePosition, 0];
                    x = checkedCoords[checkingCoordinatePosition, 1] + 1;
                    y = checkedCoords[checkingCoordinatePosition, 2];

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;

                        }
                    }
                }

                if (!nodeFound)
                {
                    a = 1 - checkedCoords[checkingCoordinatePosition, 0];
                    x = checkedCoords[checkingCoordinatePosition, 1] + checkedCoords[checkingCoordinatePosition, 0];
                    y = checkedCoords[checkingCoordinatePosition, 2] - checkedCoords[checkingCoordinatePosition, 0];

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;

                        }
                    }
                }

                if (!nodeFound)
                {
                    a = 1 - checkedCoords[checkingCoordinatePosition, 0];
                    x = (checkedCoords[checkingCoordinatePosition, 1] - ( 1 - checkedCoords[checkingCoordinatePosition, 0]));
                    y = checkedCoords[checkingCoordinatePosition, 2] - checkedCoords[checkingCoordinatePosition, 0];

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;

                        }
                    }
                }

                if (!nodeFound)
                {
                    a = checkedCoords[checkingCoordinatePosition, 0];
                    x = checkedCoords[checkingCoordinatePosition, 1] - 1;
                    y = checkedCoords[checkingCoordinatePosition, 2];

                    for (int i = 0; i < checkedCoords.GetLength(0); i++)
                    {
                        if (a == checkedCoords[i, 0] && x == checkedCoords[i, 1] && y == checkedCoords[i, 2] && checkedCoords[i, 3] == checkedCoords[checkingCoordinatePosition, 3] - 1)
                        {
                            checkingCoordinatePosition = i;
                            nodeFound = true;
                            pathCoords[pathCoordsIndex, 0] = a;
                            pathCoords[pathCoordsIndex, 1] = x;
                            pathCoords[pathCoordsIndex, 2] = y;
                            pathCoords[pathCoordsIndex, 3] = checkedCoords[i, 3];
                            pathCoordsIndex++;

                        }
                    }
                }

                // Reset so the next pass tries all six directions again.
                nodeFound = false;
            }
        }


        stillLooping = true;

        // Rows after the start are zero padding, so the first pair of equal consecutive rows marks
        // where the padding begins, and column 0 becomes -1 from there on. Example: a path whose
        // start is row 7 has rows 8 and 9 equal, so -1 starts at row 8. If the start is plane 0
        // (0, 0), it equals the padding and is cleared too.
        for(int i = 1; i < pathCoords.GetLength(0); i++)
        {
            if (!stillLooping) { break; }
            // Vector3 is used only to compare the three ints at once; these small ints are exact
            // as floats.
            Vector3 row = new Vector3(pathCoords[i, 0], pathCoords[i, 1], pathCoords[i, 2]);
            Vector3 previousRow = new Vector3(pathCoords[i-1, 0], pathCoords[i-1, 1], pathCoords[i-1, 2]);


            if (row == previousRow)
            {
                for (int j = i - 1; j < pathCoords.GetLength(0); j++)
                {
                    pathCoords[j, 0] = -1;
                }
                stillLooping = false;

            }
        }

        return (pathCoords);

    
    }

    /// <summary>
    /// Debug dump with the four values run together; row (1, 3, 4, 2) logs "1342".
    /// </summary>
    void printThings()
    {
        for (int nodeNum = 0; nodeNum < checkedCoords.GetLength(0) - 1; nodeNum++) //this prints the checked coordinates
        {
            Debug.Log(checkedCoords[nodeNum, 0].ToString() + checkedCoords[nodeNum, 1].ToString() + checkedCoords[nodeNum, 2].ToString() + checkedCoords[nodeNum, 3].ToString());
        }
    }

    /// <summary>
    /// Colours each searched node by distance parity, so neighbouring rings alternate red and
    /// green.
    /// </summary>
    void printCheckedCoords()
    {
        for (int nodeNum = 0; nodeNum < checkedCoords.GetLength(0); nodeNum++) //this places a marker on every checked coordinate
        {
            try
            {
                if (checkedCoords[nodeNum, 3] % 2 == 0)
                {
                    placeObject(checkedCoords[nodeNum, 0], checkedCoords[nodeNum, 1], checkedCoords[nodeNum, 2], redBoi, false);
                }
                else
                {
                    placeObject(checkedCoords[nodeNum, 0], checkedCoords[nodeNum, 1], checkedCoords[nodeNum, 2], greenBoi, false);
                }
            }
            catch (Exception)
            {

            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Fills the shared board before any findPath call reads it.
        initialiseGameBoard();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

        #region movement code

        // Only one key counts per frame, checked in the order W, S, A, D. This changes only xPos
        // and yPos; nothing in this class moves the transform from them.
        if (Input.GetKeyDown(KeyCode.W))
        {
            yPos += moveDistancey;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            yPos -= moveDistancey;
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            xPos -= moveDistancex;
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            xPos += moveDistancex;
        }

        #endregion
    }
}
