/*
 * Exception type that only passes its message text on to Exception.
 */
namespace Rallerel.Herkules.SharedInterfaces.DataBase
{
  using System;

  public class NoDataBaseException : Exception 
  {
    public NoDataBaseException(string errortext) : base(errortext)
    {
    }
  }
}
