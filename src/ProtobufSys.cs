/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Linq.Expressions;
using tools;

public class ProtobufSys {
    public ProtobufSys() {
    }
}
