/*
 * Enumerates three states, Load, Title and Play, with no other members.
 */
namespace JaldaZa
{
    enum state
    {
        Load,
        Title,
        Play
    }
}
