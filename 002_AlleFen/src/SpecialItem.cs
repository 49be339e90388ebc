using System;
using System.IO;
using System.Collections.Generic;

public class SpecialItem
{
}
