/// <summary>
/// Holds two static tables: fifteen objective texts in ObjectiveTextsArr and fifteen integers in
/// LevelsTimeArr, so any index valid in one is valid in the other. String literals joined by + form
/// a single entry, so a comma inside quotes is part of the text, while only commas between literals
/// separate entries. For example, index 3 yields the text about finding the other map piece and the
/// value 200. Both fields are public and not readonly, so any code can replace or edit entries at
/// runtime. Adding an objective without a matching integer makes the two lengths differ.
/// </summary>
public class GTGameEconomy
{
    public static string[] ObjectiveTextsArr=new string[]{

                                                    "TIME TO SNEAK IN TO NEIGHBOUR'S HOUSE, STOP NEIGHBOUR IS OUTSIDE,"+
                                                    " NEED TO FIND ANOTHER WAY","THERE IS TOO MUCH DARK IN THE HOUSE,"+
                                                        " GO AND FIND THE MAIN SWITCH TO TURN ON THE LIGHTS","I THINK NEIGHBOUR HAS A TREASURE,"+
                                                        " GO FIND ITS MAP","WE HAVE ONE PIECE OF MAP, GO FIND THE OTHER PIECE OF MAP, IT CAN BE ON THE GROUND FLOOR","I THINK THERE IS A"+
                                                        " TREASURE BOX, BUT FIRST WE HAVE TO FIND THE MORE CLUES, FIND THE CODE PAPER",
                                                "TREASURE BOX IS SOMEWHERE IN THE HOUSE GO AND SEARCH IT, WHAT IS IN THE BOX",
                                                "I THINK NEIGHBOUR HAS A DANGROUS WEAPON, GO AND FIND IT","THERE IS A GRAVE,"+
                                                " WE HAVE TO SEARCH IT, I THINK IT IS SOMEWHERE IN THE GARDEN",
                                                "WE HAVE TO FIND A SPADE TO DIG THE GRAVE",
                                                        "NOW GO START DIGGING THE GRAVE AND SEARCH IT","WE HAVE FOUND A TREASURE BOX IN THE GRAVE,"+
                                                        " BUT IT IS LOCKED, GO AND FIND THE KEY TO OPEN IT","NOW TAKE THE KEY AND OPEN THE TREASUER BOX,"+
                                                        " THERE CAN BE SOME HIDDEN TREASURE IN IT","ITS TIME TO INVESTIGATE THE CLOSED ROOM, GO SEARCH IT","NEIGHBOUR HAS A SECRET BOOK,"+
                                                        " GO FIND IT TO READ","NEIGHBOUR IS VERY DANGROUS AND HE IS COMING AFTER YOU,"+
                                                        " GO AND FIND A CELL PHONE TO CALL THE POLICE"
                                                        };

public static int[] LevelsTimeArr=new int[]{300,280,260,200,300,280,260,200,300,280,300,280,280,300,280};


													
}
