/* Stand-in for Rockey3.dll, the licence dongle's library (Alrerel.Utils.RockeyHelper). It always
 * finds no key: count 0 and a nonzero status. */
#include "standin.h"

unsigned RY3_Find(const char *vendor, int *count)
{
    *count = 0;
    standin_log("Rockey3", "RY3_Find found=0");
    return 1;
}
