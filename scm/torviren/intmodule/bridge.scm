(import (torviren grouper))
