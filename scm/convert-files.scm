(import (torviren cli))
(for-each (lambda (f)
            (let* ((n (string-append (cut (base-name (cdr f)) 4) ".csv")) (p (open-output-file (out-file n))) (cs (read-file f)))
              (for-each (lambda (c) (for-each (lambda (r) (display (string-append (car c) ";" (car r) ";" (cadr r)) p) (newline p)) (cdr (cmds c)))) cs)
              (close-output-port p)
              (say "converted " (base-name (cdr f)) " " n " " (length cs))))
          (filter (lambda (f) (eq? (car f) 'xml)) (input-files)))
0
