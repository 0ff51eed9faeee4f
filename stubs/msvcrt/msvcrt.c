/* Stand-in for msvcrt.dll off Windows: _controlfp reads the control word from <fenv.h>; it sets none. */
#define _GNU_SOURCE
#include <fenv.h>

/* Mask bits 0x01 to 0x10; rounding 0x000 to 0x300. */
static const int exceptions[] = { FE_INEXACT, FE_UNDERFLOW, FE_OVERFLOW, FE_DIVBYZERO, FE_INVALID };
static const int roundings[] = { FE_TONEAREST, FE_DOWNWARD, FE_UPWARD, FE_TOWARDZERO };

unsigned int _controlfp(unsigned int newcw, unsigned int mask)
{
    unsigned int cw = 0;
    for (unsigned int i = 0; i < 5; i++)
    {
        if (i < 4 && fegetround() == roundings[i])
            cw |= i << 8;
        if (!(fegetexcept() & exceptions[i]))
            cw |= 1u << i;
    }
    return cw;
}
