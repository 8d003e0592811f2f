/*
 * Names three controller kinds; with no explicit values, the members are numbered 0, 1 and 2 in
 * declaration order.
 */
namespace wiimote;

public enum WiimoteType
{
    WIIMOTE,
    WIIMOTEPLUS,
    PROCONTROLLER
}
