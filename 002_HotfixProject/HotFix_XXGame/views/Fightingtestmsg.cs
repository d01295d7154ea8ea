/*
 * Plain data record handed as view data to the fight-test selection views below.
 */
namespace HotFix_XXGame.views
{
public class Fightingtestmsg
{
public Fightingtestmsg()
{
}
public int id;


public int roleId;

public string pcname;
public string mpcname;
public int isgy;
public int item;
public int zbtype;
public int gfinder;
public bool shosesame;

}
}
